// The game's debug log categories CDEnum: named CDebugLogset values, as
// in `CDebugLogset cd = CDEnum.BTL;` (BattleSystem/UnitMotionControl.cs).
namespace CDebugEnum
{
    public static class CDEnum
    {
        public const CDebugLogset ADV = CDebugLogset.ADV;
        public const CDebugLogset BTL = CDebugLogset.BTL;
        public const CDebugLogset DATASET = CDebugLogset.DATASET;
        public const CDebugLogset GAME = CDebugLogset.GAME;
        public const CDebugLogset MAP = CDebugLogset.MAP;
        public const CDebugLogset SKILL = CDebugLogset.SKILL;
        public const CDebugLogset UNIT = CDebugLogset.UNIT;
    }
}
