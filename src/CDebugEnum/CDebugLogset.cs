// The game's debug log category type CDebugLogset: the value passed to
// CDebug.Logx, one per area of the game.
namespace CDebugEnum
{
    public enum CDebugLogset
    {
        ADV,
        BTL,
        DATASET,
        GAME,
        MAP,
        SKILL,
        UNIT,
    }
}
