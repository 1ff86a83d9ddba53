/*
 * Receives handle edits for result graphics as flat floats. Each plane setter takes a center (cx,
 * cy, cz) followed by three direction vectors named x, y and z, three components each, for twelve
 * floats in all. The radius, scale and position setters take plain values, and the emitter rate is
 * an int.
 */
namespace OblaLio
{
    public interface IGraphicsResultInteractionsHandler
    {
        void SetCutPlane(float cx, float cy, float cz, float xnx, float xny, float xnz, float ynx, float yny, float ynz, float znx, float zny, float znz);
        void SetStreamlineSeedPlane(float cx, float cy, float cz, float xnx, float xny, float xnz, float ynx, float yny, float ynz, float znx, float zny, float znz);
        void SetStreamlineSeedRadii(float radX, float radY);
        void SetParticleEmitterPosition(float x, float y, float z);
        void SetParticleEmitterRadius(float radius);
        void SetParticleEmitterRate(int rate);

        void SetLICPlane(float cx, float cy, float cz, float xnx, float xny, float xnz, float ynx, float yny, float ynz, float znx, float zny, float znz);
        void SetLICScale(float scaleX, float scaleY);

        void SetFarFieldPlotPlane(float cx, float cy, float cz, float xnx, float xny, float xnz, float ynx, float yny, float ynz, float znx, float zny, float znz);
    }
}
