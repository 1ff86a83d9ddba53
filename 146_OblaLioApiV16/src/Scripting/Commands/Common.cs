using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.PowerSelection;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;

namespace OblaLio.Api.V16.Scripting.Commands
{
}
