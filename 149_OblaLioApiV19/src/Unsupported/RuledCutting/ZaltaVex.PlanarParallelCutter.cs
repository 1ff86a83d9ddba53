namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
}
