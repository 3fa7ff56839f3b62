// The game's debug logger as named inside namespace BattleSystem: the same logger
// as CCSharp.CDebug, so `CDebug.Logx(...)` binds here before the top-level namespace CDebug (src/Namespaces.cs).
namespace BattleSystem
{
    public sealed class CDebug : CCSharp.CDebug
    {
        private CDebug()
        {
        }
    }
}
