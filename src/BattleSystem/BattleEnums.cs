namespace BattleSystem
{
    /// <summary>The picture of the result window (ResultCode.image).</summary>
    public enum ResultImage
    {
        WIN = 0,
        DRAW = 1,
        LUSE = 2,
    }

    /// <summary>The battle talk option (battleOption.script): never, only the first time; other values always.</summary>
    public enum ScriptEventSetting
    {
        SKIP = 0,
        FIRST = 1,
    }

    /// <summary>The dominions of STR_DOMINIONS_NAME: 0 is the player's.</summary>
    public enum DominionSpecies
    {
        TALE = 0,
    }

    /// <summary>Unit policies (UnitDataSet.policy, STR_UNITDATASET_POLICY).</summary>
    public static class POLICY
    {
        public const int MILITARISM = 0;
        public const int MEDIATION = 1;
        public const int COMMERCIALISM = 2;
    }

    /// <summary>Unit alignments (UnitDataSet.alignment).</summary>
    public static class ALIGNMENT
    {
        public const int LAWFUL = 0;
        public const int CHAOTIC = 1;
        public const int NEUTRAL = 2;
        public const int ANARCHIC = 3;
    }

    public static class ExecEnum
    {
        /// <summary>The side of an action card: ActionCode.type, dominion.</summary>
        public enum BTL_UNITCARD
        {
            PLAYER = 0,
            ENEMY = 1,
        }

        /// <summary>How a unit's attack effect plays on several targets (UnitDataSet.effectType).</summary>
        public enum BTL_EFFECT_TYPE_UNIT
        {
            SINGLE = 0,
            ARC = 1,
        }
    }

    public static class StageAbility
    {
        /// <summary>
        /// The ailment direction (SetAilmentBefore/After type: 0 the attacker's ailments on the target, 1 the
        /// counter's) and the cover kinds of BattleSkillWork.changeTargetSkill (DivisionData.ChangeTargetSkill).
        /// </summary>
        public enum PROGRAM
        {
            AILMENT_PLAYER = 0,
            AILMENT_ENEMY = 1,
            PROTECTION_SCAPEGOAT = 0,
            PROTECTION_DOGMA = 1,
            PROTECTION_PROTECT = 2,
        }

        /// <summary>The body kind a giant hunter (I028) hits harder: BTL_GetDiffBody's hunt value.</summary>
        public enum MONSTERBODY
        {
            GIANT = 10,
        }
    }
}
