using DataSet;

namespace FunctionSets
{
    /// <summary>
    /// Healing. By hand a unit or a division gets back parVal[parIndex] percent of its missing HP and
    /// pays its health cost (UnitData.GetHealthCost) in food; at the turn end every released unit heals
    /// and gains experience, and the enemy units heal by HealEnemy.
    /// </summary>
    public class RecoveryFunction : FunctionSetBase
    {
        /// <summary>The resource the healing is paid with (food).</summary>
        private const int PAY_RESOURCE = DataSetDef.ENUM_BASEINFO_CATEGORY.農業;

        public int parIndex;

        /// <summary>Share of the missing HP healed, in percent; parStr is its label, same length.</summary>
        public int[] parVal = new int[]
        {
            100,
            50,
            25
        };

        public string[] parStr = new string[]
        {
            "100%",
            "50%",
            "25%"
        };

        private DOUBLE Per
        {
            get { return parVal[parIndex] / 100.0; }
        }

        /// <summary>
        /// "" when the healing can be done: mode 2 checks the unit, 3 the division. Otherwise the
        /// reason, to be shown to the player.
        /// </summary>
        public string ErrorCheck(int mode, UnitData ud, DivisionData dd)
        {
            int cost;
            switch (mode)
            {
                case 2:
                    if (ud == null)
                    {
                        return "回復するユニットがありません。";
                    }
                    cost = ud.GetHealthCost(Per);
                    break;
                case 3:
                    if (dd == null)
                    {
                        return "回復する師団がありません。";
                    }
                    cost = dd.GetHealthCost(Per);
                    break;
                default:
                    return "";
            }
            if (cost > _user.forceData.resource[PAY_RESOURCE].now)
            {
                return "糧食が足りません。（必要 {0} / 所持 {1}）".Params(cost, _user.forceData.resource[PAY_RESOURCE].now);
            }
            return "";
        }

        public void UnitRecovery(UnitData ud)
        {
            _user.forceData.resource[PAY_RESOURCE].now -= ud.GetHealthCost(Per);
            ud.Heal(Per);
            CDebug.Logx(CDEnum.UNIT, "UnitRecovery({0}) hp = {1}/{2}", ud.unique, ud.hp.now, ud.hp.max);
        }

        public void DivisionRecovery(DivisionData dd)
        {
            _user.forceData.resource[PAY_RESOURCE].now -= dd.GetHealthCost(Per);
            dd.Heal(Per);
            CDebug.Logx(CDEnum.UNIT, "DivisionRecovery({0}) hp = {1}/{2}", dd.unique, dd.HP, dd.MAXHP);
        }

        /// <summary>Turn end: every released player unit heals hp and gains exp.</summary>
        public void HealExp(int hp, int exp)
        {
            _user.unitData.HealExp(hp, exp);
        }

        public void HealUnitEnemy(int hp)
        {
            _user.unitData.HealE(hp);
        }

        /// <summary>The enemies' heal of this turn (grows with the turn count and the difficulty).</summary>
        public int HealEnemy
        {
            get { return _user.unitData.HealEnemy; }
        }
    }
}
