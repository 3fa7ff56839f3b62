namespace BattleSystem
{
    public static class UnitCode
    {
        /// <summary>What DivisionData.CheckUnit() gives for a division with no unit.</summary>
        public const int Valid = 0;
    }

    /// <summary>A unit's guide beacons, in the order of UnitMotionControl.guideBeacons.</summary>
    public enum Beacon
    {
        Damage = 0,
        Hit = 1,
        Bottom = 2,
    }
}
