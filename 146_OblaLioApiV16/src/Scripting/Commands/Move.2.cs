namespace OblaLio.Api.V16.Scripting.Commands
{
}
