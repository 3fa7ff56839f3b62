// The game's own skill-class marker (missing from the first commit): SkillListControl registers every class
// that carries [SkillClassSetup].
using System;

namespace SkillConfig
{
    /// <summary>スキルクラス登録用属性。付けたクラスそのものだけが登録される（派生クラスには継がれない）。</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class SkillClassSetupAttribute : Attribute
    {
    }
}
