using System;
using OblaLio.Geometry;
using UnitsNet;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A half turn given as an exact matrix keeps its axis
    /// (NominalBoundaryCondition.MatrixToQuat, own path), and a copied solution item keeps its
    /// values (the CopySolutionItem of the full convection, remote force, rotating wall,
    /// rotational velocity, mass and swirl inlet items).
    /// </summary>
    public class HalfTurnQuaternionAndSolutionItemCopyTests
    {
        [Theory]
        [InlineData(1, -1, 0)]
        [InlineData(0, 1, -1)]
        public void AHalfTurnMatrixGivesAQuaternionAboutItsAxis(double x, double y, double z)
        {
            // R = 2 a aT / |a|² - I, exact for these axes.
            double n = x * x + y * y + z * z;
            Func<double, double, bool, double> r = (p, q, diagonal) => 2 * p * q / n - (diagonal ? 1 : 0);
            Matrix m = Matrix.Create(r(x, x, true), r(x, y, false), r(x, z, false), 0,
                r(y, x, false), r(y, y, true), r(y, z, false), 0,
                r(z, x, false), r(z, y, false), r(z, z, true), 0,
                0, 0, 0, 1);

            double[] quat = NominalBoundaryCondition.MatrixToQuat(m, false);

            double s = Math.Sqrt(n);
            Assert.Equal(new[] { 0, x / s, y / s, z / s }, quat, new Close());
        }

        [Fact]
        public void ACopiedSolutionItemKeepsItsValues()
        {
            var convection = FullConvectionSolutionItem.Create();
            convection.FilmCoefficient = HeatTransferCoefficient.FromWattsPerSquareMeterKelvin(12);
            convection.Temperature = Temperature.FromDegreesCelsius(40);
            var convectionCopy = (IFullConvectionSolutionItem)convection.CopySolutionItem();
            Assert.Equal(convection.FilmCoefficient, convectionCopy.FilmCoefficient);
            Assert.Equal(convection.Temperature, convectionCopy.Temperature);

            var radiation = FullConvectionRadiationSolutionItem.Create();
            radiation.Emissivity = 0.8;
            radiation.FarfieldTemperature = Temperature.FromDegreesCelsius(15);
            var radiationCopy = (IFullConvectionRadiationSolutionItem)radiation.CopySolutionItem();
            Assert.Equal(0.8, radiationCopy.Emissivity);
            Assert.Equal(radiation.FarfieldTemperature, radiationCopy.FarfieldTemperature);

            var remote = RemoteForceSolutionItem.Create();
            remote.Y = Force.FromNewtons(7);
            remote.Origin = new[] { 1.0, 2.0, 3.0 };
            var remoteCopy = (IRemoteForceSolutionItem)remote.CopySolutionItem();
            Assert.Equal(remote.Y, remoteCopy.Y);
            Assert.Equal(remote.Origin, remoteCopy.Origin);

            var wall = RotatingWallSolutionItem.Create(RotationalSpeed.FromRadiansPerSecond(3), RotationalSpeed.Zero, RotationalSpeed.Zero);
            Assert.Equal(wall.X, ((IRotatingWallSolutionItem)wall.CopySolutionItem()).X);

            var rotation = RotationalVelocitySolutionItem.Create();
            rotation.AngularVelocity = new[] { RotationalSpeed.FromRadiansPerSecond(2), RotationalSpeed.Zero, RotationalSpeed.Zero };
            Assert.Equal(rotation.AngularVelocity, ((IRotationalVelocitySolutionItem)rotation.CopySolutionItem()).AngularVelocity);

            var mass = MassSolutionItem.Create();
            mass.Value = Mass.FromKilograms(5);
            Assert.Equal(mass.Value, ((IMassSolutionItem)mass.CopySolutionItem()).Value);

            var swirl = SwirlInletSolutionItem.Create();
            swirl.Z = RotationalSpeed.FromRadiansPerSecond(3);
            swirl.Velocity = Speed.FromMetersPerSecond(4);
            var swirlCopy = (ISwirlInletSolutionItem)swirl.CopySolutionItem();
            Assert.Equal(swirl.Z, swirlCopy.Z);
            Assert.Equal(swirl.Velocity, swirlCopy.Velocity);
        }

        class Close : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) => Math.Abs(a - b) < 1e-12;
            public int GetHashCode(double a) => 0;
        }
    }
}
