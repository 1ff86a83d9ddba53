namespace OblaLio.Commands
{
}
