// The game's debug logger as named inside namespace SkillConfig: the same logger
// as CCSharp.CDebug, so `CDebug.Logx(...)` binds here before the top-level namespace CDebug (src/Namespaces.cs).
namespace SkillConfig
{
    public sealed class CDebug : CCSharp.CDebug
    {
        private CDebug()
        {
        }
    }
}
