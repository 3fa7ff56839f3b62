/*
 * Holds one owner's list of skill objects and acts as the hub through which those skills are
 * added, merged, aged, removed, queried and executed, and through which a unit's four stats (pow,
 * def, spd, wis) are derived. Many execution methods build a temporary SkillsControl from a
 * filtered view of the list and hand it to BattleSkillExecCalc, which sorts it by hierarchy and
 * calls setBase and then execCalac on each skill, gathering the returned strings. Stats are
 * computed in a fixed order. StatusExecCalcBase builds the permanent values, Status2ExecCalc runs
 * Status1ExecCalc and then applies multipliers, and Status3ExecCalc applies the day/night,
 * loyalty, encounter and clamp steps; BattleStatusExecCalc chains the three. Intermediate values
 * travel through the unit's work object, so the order of these calls matters. RoundEnd ages every
 * skill's count by one and drops the skills that reach the minimum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using DataSet;
using IncrementableDouble;
using movieController;
using OutGameScript;
using SkillConfig;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace SkillConfig
{
    /// <summary>
    /// Serialized through DataContract; only the skill list is a data member, so the derived count
    /// property is never written out.
    /// </summary>
    [DataContract]
    public class SkillsControl : DataSetBase
    {
        /// <summary>
        /// Kept in insertion order. That order decides which copy DelAllNotMax keeps on a tie,
        /// which entry GetQSkill reads when sw is 0 and what Del(int) removes. Execution order is
        /// set separately by Sort.
        /// </summary>
        [DataMember]
        public List<SkillBase> skill;

        /// <summary>
        /// Starts with an empty list so the query and delete methods can be used straight away.
        /// </summary>
        public SkillsControl()
        {
            this.skill = new List<SkillBase>();
        }

        /// <summary>
        /// Copy constructor; see Set for what is and is not duplicated. It throws if dat is null,
        /// because Set reads dat.skill.
        /// </summary>
        public SkillsControl(SkillsControl dat)
        {
            this.Set(dat);
        }

        /// <summary>
        /// Builds a fresh list holding the same SkillBase instances as dat. Later adds or removals
        /// on either control leave the other alone, but changes made through an element are seen by
        /// both.
        /// </summary>
        public void Set(SkillsControl dat)
        {
            this.skill = new List<SkillBase>();
            for (int i = 0; i < dat.skill.Count; i++)
            {
                this.skill.Add(dat.skill[i]);
            }
        }

        /// <summary>
        /// Removes the entry for idx from the shared static UserDataSet.skillsStrDic if one exists;
        /// a missing key is ignored.
        /// </summary>
        public void DelSkillsStrDic(int idx)
        {
            if (UserDataSet.skillsStrDic.ContainsKey(idx))
            {
                UserDataSet.skillsStrDic.Remove(idx);
            }
        }

        /// <summary>
        /// Deleting first means the following Add cannot throw on a duplicate key, so the result is
        /// always a fresh empty string list for idx.
        /// </summary>
        public void NewSkillsStrDic(int idx)
        {
            this.DelSkillsStrDic(idx);
            UserDataSet.skillsStrDic.Add(idx, new List<string>());
        }

        /// <summary>
        /// Excluded from serialization because it only reflects skill.Count.
        /// </summary>
        [IgnoreDataMember]
        public int SkillCount
        {
            get
            {
                return this.skill.Count;
            }
        }

        /// <summary>
        /// Converts every skill into a SkillSaveData in list order, so LoadSet can later restore by
        /// the same index. Before that, the shared string dictionary entry for the first skill's
        /// unitFrom index is reset to an empty list. An empty skill list leaves the dictionary
        /// untouched; otherwise the first skill's unitFrom must not be null.
        /// </summary>
        public List<SkillSaveData> GetSkillBase()
        {
            List<SkillSaveData> list = new List<SkillSaveData>();
            if (this.skill.Count > 0)
            {
                NewSkillsStrDic(this.skill[0].unitFrom.index);
            }
            for (int i = 0; i < this.skill.Count; i++)
            {
                list.Add(new SkillSaveData());
                list[list.Count - 1].SetDataObject(this.skill[i]);
            }
            return list;
        }

        /// <summary>
        /// Returns each skill's type name in list order, one entry per skill, duplicates included.
        /// </summary>
        public List<string> GetSkillType()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < this.skill.Count; i++)
            {
                list.Add(skill[i].GetTypeName());
            }
            return list;
        }

        /// <summary>
        /// idx must be a valid position in the list.
        /// </summary>
        public string GetSkillType(int idx)
        {
            return this.skill[idx].GetTypeName();
        }

        /// <summary>
        /// Optionally overrides fields of dat before appending it, and returns dat itself. args are
        /// read by position as power, value, index, dominion and count, and any value of -1 or less
        /// keeps the field as it is. Only lengths 1 to 5 apply overrides; an empty args array or
        /// one longer than five appends dat unchanged. A null dat appends nothing and returns null.
        /// Example: AddSkill(s, 7, -1, 3) sets power to 7, keeps value and sets index to 3.
        /// </summary>
        public SkillBase AddSkill(SkillBase dat, params int[] args)
        {
            if (dat != null)
            {
                if (args != null)
                {
                    int num = args.Length;
                    // Each case repeats the assignments of the shorter cases and adds one more
                    // field, so a longer args array applies everything a shorter one does.
                    switch (num)
                    {
                        case 1:
                            dat.power = ((args[0] <= -1) ? dat.power : args[0]);
                            this.skill.Add(dat);

                            break;
                        case 2:
                            dat.power = ((args[0] <= -1) ? dat.power : args[0]);
                            dat.value = ((args[1] <= -1) ? dat.value : args[1]);
                            this.skill.Add(dat);

                            break;
                        case 3:
                            dat.power = ((args[0] <= -1) ? dat.power : args[0]);
                            dat.value = ((args[1] <= -1) ? dat.value : args[1]);

                            dat.index = ((args[2] <= -1) ? dat.index : args[2]);

                            this.skill.Add(dat);

                            break;
                        case 4:
                            dat.power = ((args[0] <= -1) ? dat.power : args[0]);
                            dat.value = ((args[1] <= -1) ? dat.value : args[1]);
                            dat.index = ((args[2] <= -1) ? dat.index : args[2]);
                            // Written as >= 0 instead of <= -1, but for integers it picks the same
                            // branch as the tests on the other fields.
                            dat.dominion = ((args[3] >= 0) ? args[3] : dat.dominion);

                            this.skill.Add(dat);

                            break;
                        case 5:
                            dat.power = ((args[0] <= -1) ? dat.power : args[0]);
                            dat.value = ((args[1] <= -1) ? dat.value : args[1]);
                            dat.index = ((args[2] <= -1) ? dat.index : args[2]);
                            dat.dominion = ((args[3] >= 0) ? args[3] : dat.dominion);
                            dat.count = ((args[4] <= -1) ? dat.count : args[4]);


                            skill.Add(dat);

                            break;
                        // Covers an empty args array, which params passes when the caller gives no
                        // extra values, as well as arrays longer than five.
                        default:

                            skill.Add(dat);

                            break;
                    }
                }
                else
                {
                    // Reached only when the caller explicitly passes null for args.
                    skill.Add(dat);
                }
            }
            return dat;
        }

        /// <summary>
        /// Adds dat only if it beats every skill already held with the same id. It loses to any
        /// existing copy with higher power, or with equal power and a count at least as high. On a
        /// win, all existing copies with that id are deleted through Del(string), and then AddSkill
        /// appends dat with the same args. Example: an existing copy with power 3 and count 2 is
        /// replaced by an incoming power 3, count 3; an incoming count of 2 is rejected. Returns
        /// dat whether or not it was added.
        /// </summary>
        public SkillBase AddSkillComp(SkillBase dat, params int[] args)
        {
            if (dat != null)
            {
                //同じIDのスキルを調べる
                List<SkillBase> sblist = GetSkill(dat.id);
                // The existing copies come from GetSkill, which passes each one through
                // CloneObj.CloneObject; only their power and count are read. bl starts true, so a
                // skill with no same-id entry is always added.
                bool bl = true;
                if (sblist != null && sblist.Count > 0)
                {
                    // args[0] is read as the new power and args[4] as the new count, as in
                    // AddSkill. A missing arg or a value of -1
                    // or less falls back to the incoming skill's own value.
                    int pow = ((args == null || args.Length < 1 || args[0] <= -1) ? dat.power : args[0]);
                    int count = ((args == null || args.Length < 5 || args[4] <= -1) ? dat.count : args[4]);
                    // Every existing copy is checked, and a single losing comparison is enough to
                    // reject dat.
                    for (int z = 0; z < sblist.Count; z++)
                    {
                        if (sblist[z].power > pow || (sblist[z].power == pow && sblist[z].count >= count))
                        {
                            bl = false;
                        }
                    }
                }

                // The deletion runs before the add so the new entry cannot match the id search and
                // remove itself.
                if (bl)
                {
                    //同じスキルを除去する
                    this.Del(dat.id);

                    //スキル追加
                    AddSkill(dat, args);
                }
            }

            return dat;
        }

        //スキルデータを減少させるカウントを規定値に
        public void RefreshCount()
        {
            // Any skill whose count is at or above CHECKCOUNT is reset to MAXCOUNT; counts below
            // CHECKCOUNT keep ticking down. RoundEnd calls this after its decrement pass, so a
            // count reset here is first decremented at the next round end.
            for (int i = 0; i < skill.Count; i++)
            {
                if (skill[i].count >= global::SkillBase.CHECKCOUNT)
                {
                    skill[i].count = global::SkillBase.MAXCOUNT;
                }
            }
        }

        /// <summary>
        /// Ages every skill by one round. Each count is decremented once, and the skill is removed
        /// when the result is at or below MINCOUNT. The index is advanced only when nothing was
        /// removed, because RemoveAt shifts the next skill into position i. RefreshCount runs last,
        /// so it sees the decremented counts of the surviving skills.
        /// </summary>
        public void RoundEnd(UnitData ud)
        {
            //見切り発車H106のスキルを消去する
            CheckH106();

            // The header has no increment; each branch advances i itself.
            for (int i = 0; i < skill.Count;)
            {
                Dec(i);
                if (skill[i].count <= global::SkillBase.MINCOUNT)
                {
                    // Del(i) returns false only for an index outside the list. In that case i is
                    // moved on so the loop cannot revisit the same position forever.
                    if (!Del(i))
                    {
                        i++;
                    }
                }
                else
                {
                    i++;
                }
            }
            RefreshCount();
        }

        /// <summary>
        /// Decrements the count at idx in place and returns the new value; idx must be in range.
        /// </summary>
        public int Dec(int idx)
        {
            SkillBase work = skill[idx];
            int ret = work.count - 1;
            work.count = ret;
            return ret;
        }

        public int GetCount(int idx)
        {
            return skill[idx].count;
        }

        /// <summary>
        /// Calls the skill's own Del hook before removing it from the list, the same order every
        /// removal method here uses. Returns false without throwing when the list is null or idx is
        /// at or past its end.
        /// </summary>
        public bool Del(int idx)
        {
            bool ret = false;
            if (skill != null && idx < skill.Count)
            {
                skill[idx].Del();
                skill.RemoveAt(idx);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Removes every skill with the given id and reports whether any was found. FindAll gathers
        /// the matches so each one's Del hook runs first, and RemoveAll with the same predicate
        /// then drops them from the list.
        /// </summary>
        public bool Del(string id)
        {
            bool ret = false;
            if (skill != null)
            {
                List<global::SkillBase> resSkills1;
                if ((resSkills1 = skill.FindAll(a => a.id == id)) != null && resSkills1.Count > 0)
                {
                    for (int i = 0; i < resSkills1.Count; i++)
                    {
                        resSkills1[i].Del();
                    }
                    skill.RemoveAll(a => a.id == id);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same as Del(string), but a skill must also match the dominion exactly; no dominion value
        /// is treated as a wildcard here.
        /// </summary>
        public bool Del(string id, int dom)
        {
            bool ret = false;
            if (skill != null)
            {
                List<global::SkillBase> resSkills1;
                if ((resSkills1 = skill.FindAll(a => a.id == id && a.dominion == dom)) != null && resSkills1.Count > 0)
                {
                    for (int i = 0; i < resSkills1.Count; i++)
                    {
                        resSkills1[i].Del();
                    }
                    skill.RemoveAll(a => a.id == id && a.dominion == dom);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Removes skills whose index equals unitIdx. When divIdx is 0 or more, the match is
        /// narrowed to skills whose divFrom is set and whose divFrom.index equals divIdx, so skills
        /// with a null divFrom are never removed. Any negative divIdx drops the division test
        /// entirely. The branch is chosen twice so the hook list and the RemoveAll predicate stay
        /// identical.
        /// </summary>
        public bool Del(int unitIdx, int divIdx)
        {
            bool ret = false;
            if (skill != null)
            {
                List<global::SkillBase> resSkills1 = (divIdx > -1) ? skill.FindAll(a => a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx) : skill.FindAll(a => a.index == unitIdx);
                if (resSkills1 != null && resSkills1.Count > 0)
                {
                    for (int i = 0; i < resSkills1.Count; i++)
                    {
                        resSkills1[i].Del();
                    }

                    if (divIdx > -1)
                    {
                        skill.RemoveAll(a => a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx);
                    }
                    else
                    {
                        skill.RemoveAll(a => a.index == unitIdx);
                    }

                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Matches on id and index. A dom of -1 matches any dominion, and a dom of 0 or more must
        /// equal the skill's dominion. Any other negative dom matches nothing because both dominion
        /// clauses are false; for example, dom -2 removes no skill.
        /// </summary>
        public bool Del(string id, int unitIdx, int dom)
        {
            bool ret = false;
            if (skill != null)
            {
                List<global::SkillBase> resSkills1;
                if ((resSkills1 = skill.FindAll(a => (a.id == id) && ((dom == -1) || (dom > -1 && a.dominion == dom)) && a.index == unitIdx)) != null && resSkills1.Count > 0)
                {
                    for (int i = 0; i < resSkills1.Count; i++)
                    {
                        resSkills1[i].Del();
                    }
                    skill.RemoveAll(a => (a.id == id) && ((dom == -1) || (dom > -1 && a.dominion == dom)) && a.index == unitIdx);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Removes by index and exact dominion, without looking at id.
        /// </summary>
        public bool Del2(int idx, int dom)
        {
            bool ret = false;
            if (skill != null)
            {
                List<global::SkillBase> resSkills1;
                if ((resSkills1 = skill.FindAll(a => a.index == idx && a.dominion == dom)) != null && resSkills1.Count > 0)
                {
                    for (int i = 0; i < resSkills1.Count; i++)
                    {
                        resSkills1[i].Del();
                    }
                    skill.RemoveAll(a => a.index == idx && a.dominion == dom);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Removes every skill whose index equals idx, whatever its id, dominion or division. This
        /// is the same set Del(idx, -1) removes.
        /// </summary>
        public bool Del3(int idx)
        {
            bool ret = false;
            if (skill != null)
            {
                List<global::SkillBase> resSkills1;
                if ((resSkills1 = skill.FindAll(a => a.index == idx)) != null && resSkills1.Count > 0)
                {
                    for (int i = 0; i < resSkills1.Count; i++)
                    {
                        resSkills1[i].Del();
                    }
                    skill.RemoveAll(a => a.index == idx);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Drops every skill whose execActive flag is false, after calling their Del hooks. A null
        /// or empty list is left as it is.
        /// </summary>
        public void DelNotExecActive()
        {
            if (skill != null && skill.Count > 0)
            {
                List<global::SkillBase> resSkills1;
                if ((resSkills1 = skill.FindAll(a => !a.execActive)) != null && resSkills1.Count > 0)
                {
                    for (int i = 0; i < resSkills1.Count; i++)
                    {
                        resSkills1[i].Del();
                    }
                    skill.RemoveAll(a => !a.execActive);
                }
            }
        }

        /// <summary>
        /// Removes each skill for which CheckAssistSkillExec(false, myDiv) reports false, except
        /// skills with id J021, which always stay. j is advanced only when the current entry is
        /// kept, because RemoveAt moves the next skill into slot j.
        /// </summary>
        public void DelNoAssistActive(DataSet.DivisionData myDiv)
        {
            if (skill != null && skill.Count > 0)
            {
                for (int j = 0; j < skill.Count;)
                {
                    if (!skill[j].CheckAssistSkillExec(false, myDiv))
                    {
                        if (skill[j].id != "J021")
                        {
                            skill.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                    else
                    {
                        j++;
                    }
                }
            }
        }
        /// <summary>
        /// Reduces the list to a single skill with the highest power. The current best sits in slot
        /// 0 and slot 1 is compared with it: a strictly higher power evicts slot 0, otherwise slot
        /// 1 is dropped, so the earliest skill wins ties. Example: powers 3, 5, 5, 2 leave only the
        /// first 5. Lists of zero or one skill are untouched.
        /// </summary>
        public void DelAllNotMax()
        {
            if (skill != null && skill.Count > 1)
            {
                int topPower = this.skill[0].power;

                while (this.skill.Count > 1)
                {
                    if (this.skill[1].power > topPower)
                    {
                        topPower = this.skill[1].power;
                        this.skill.RemoveAt(0);
                    }
                    else
                    {
                        this.skill.RemoveAt(1);
                    }
                }
            }
        }

        /// <summary>
        /// Removes skills with the given id whose power is at most pow, since !(a.power &gt; pow)
        /// is the same as power &lt;= pow. Example: with pow 5, copies of power 4 and 5 are removed
        /// and a copy of power 6 stays.
        /// </summary>
        public bool DelPower(string id, int pow)
        {
            bool ret = false;
            if (skill != null)
            {
                List<global::SkillBase> resSkills1;
                if ((resSkills1 = skill.FindAll(a => a.id == id && !(a.power > pow))) != null && resSkills1.Count > 0)
                {
                    for (int i = 0; i < resSkills1.Count; i++)
                    {
                        resSkills1[i].Del();
                    }
                    skill.RemoveAll(a => a.id == id && !(a.power > pow));
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses the same matching as Del(int, int), but J022 and J021 skills are left out of both
        /// the hook list and the removal, so they survive. Returns false when only those excluded
        /// ids matched.
        /// </summary>
        public bool DelExclusionJ022(int unitIdx, int divIdx)
        {
            bool ret = false;
            if (skill != null)
            {
                List<global::SkillBase> resSkills1 = (divIdx > -1) ? skill.FindAll(a => a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx) : skill.FindAll(a => a.index == unitIdx);
                // Taking them out of the hook list here keeps their Del hooks from running,
                // matching the extra conditions in the RemoveAll predicates below.
                resSkills1.RemoveAll(a => a.id == "J022" || a.id == "J021");
                if (resSkills1 != null && resSkills1.Count > 0)
                {
                    for (int i = 0; i < resSkills1.Count; i++)
                    {
                        resSkills1[i].Del();
                    }

                    if (divIdx > -1)
                    {
                        skill.RemoveAll(a => a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx && a.id != "J022" && a.id != "J021");
                    }
                    else
                    {
                        skill.RemoveAll(a => a.index == unitIdx && a.id != "J022" && a.id != "J021");
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// idx must address an existing skill. GetSkillBase saves in list order, so indexes line up
        /// only while the list keeps that same order.
        /// </summary>
        public void LoadSet(int idx, SkillSaveData dat)
        {
            skill[idx].LoadSet(dat);
        }

        /// <summary>
        /// Orders by the hierarchy enum's integer value, lowest first. List.Sort is not stable, so
        /// skills with equal hierarchy may change their relative order. BattleSkillExecCalc sorts
        /// before running, which makes hierarchy the execution order.
        /// </summary>
        public void Sort()
        {
            skill.Sort((a, b) => (int)(a.hierarchy) - (int)b.hierarchy);
        }

        /// <summary>
        /// Replaces the list with the merged result of SkillIntegrate, so afterwards every entry is
        /// a SkillBaseWork built from the first skill of each id.
        /// </summary>
        public void Integrate()
        {
            this.skill = this.SkillIntegrate().skill;
        }

        /// <summary>
        /// Merges skills that share an id into one entry per id. The first occurrence is copied
        /// into a SkillBaseWork, and later ones only adjust its power. Item and ItemSkill
        /// duplicates are ignored. Passive0 to Passive9 duplicates add their power, so 3 and 4 give
        /// 7. Any other type keeps the power with the larger magnitude, sign included, so -6 and 4
        /// give -6. The result is sorted by hierarchy, and this instance's list is not changed.
        /// </summary>
        public SkillsControl SkillIntegrate()
        {
            SkillsControl ret = new SkillsControl();

            for (int i = 0; i < this.skill.Count; i++)
            {
                SkillBase work;

                // The search runs on the result list, so the test is whether an entry with this id
                // has already been merged.
                if ((work = ret.skill.Find(a => a.id == this.skill[i].id)) == null)
                {
                    ret.skill.Add(new SkillBaseWork(this.skill[i]));
                }
                else
                {
                    // The mode and type tests use the duplicate's own values, not those of the
                    // merged entry.
                    if (this.skill[i].mode != global::SkillBase.SkillMode.Item && this.skill[i].mode != global::SkillBase.SkillMode.ItemSkill)
                    {
                        if
                        (
                            this.skill[i].type == global::SkillBase.SkillType.Passive0 ||
                            this.skill[i].type == global::SkillBase.SkillType.Passive1 ||
                            this.skill[i].type == global::SkillBase.SkillType.Passive2 ||
                            this.skill[i].type == global::SkillBase.SkillType.Passive3 ||
                            this.skill[i].type == global::SkillBase.SkillType.Passive4 ||
                            this.skill[i].type == global::SkillBase.SkillType.Passive5 ||
                            this.skill[i].type == global::SkillBase.SkillType.Passive6 ||
                            this.skill[i].type == global::SkillBase.SkillType.Passive7 ||
                            this.skill[i].type == global::SkillBase.SkillType.Passive8 ||
                            this.skill[i].type == global::SkillBase.SkillType.Passive9
                        )
                        {
                            //パッシブ効果は重複して効果を表す
                            work.power += this.skill[i].power;

                        }
                        else
                        {
                            // Ties keep the earlier power, because only a strictly larger
                            // magnitude replaces it.
                            if (Math.Abs(work.power) < Math.Abs(this.skill[i].power))
                            {
                                work.power = this.skill[i].power;
                            }
                        }
                    }
                }
            }
            // Sorted so the merged list follows the same hierarchy ordering as one sorted through
            // Sort.
            ret.Sort();
            return ret;
        }

        /// <summary>
        /// Returns every skill with the id in list order, each passed through CloneObj.CloneObject.
        /// The result is empty, never null, when nothing matches. GetSkillId, by contrast, returns
        /// the stored instances.
        /// </summary>
        public List<SkillBase> GetSkill(string id)
        {
            List<SkillBase> ret = new List<SkillBase>();
            foreach (SkillBase t in skill)
            {
                if (t.id == id)
                {
                    ret.Add(CloneObj.CloneObject(t));
                }
            }
            return ret;
        }

        /// <summary>
        /// Keeps the stored skills whose id gives a non-empty NTCheckStr result against the list.
        /// Unlike GetSkill(string), the entries are the instances held here.
        /// </summary>
        public List<SkillBase> GetSkill(List<string> id)
        {
            List<SkillBase> ret = skill.FindAll(a => a.id.NTCheckStr(id) != "");
            return ret;
        }

        //パッシブスキルの実行
        // " 初期 ＝＞ 本ゲーム開始直後の 初期化 用"
        // " 計算 ＝＞ ステータス計算用"
        public List<string> TitleSkillExecCalc(DataSet.UnitData ud)
        {
            // Runs execCalac on every Normal-mode skill without calling setBase first, and
            // concatenates the strings returned; null or empty results are skipped.
            // CalcStatusTitleSkill reads ud.work.status right after this call.
            List<string> ret = new List<string>();

            for (int j = 0; j < this.skill.Count; j++)
            {
                if (skill[j].mode == global::SkillBase.SkillMode.Normal)
                {
                    List<string> resSkills1;
                    if ((resSkills1 = skill[j].execCalac()) != null && resSkills1.Count > 0)
                    {
                        ret.AddRange(resSkills1);
                    }
                }
            }
            return ret;
        }

        //パッシブスキルの実行
        // " 初期 ＝＞ 本ゲーム開始直後の 初期化 用"
        // " 計算 ＝＞ ステータス計算用"
        public List<string> ItemSkillExecCalc(DataSet.UnitData ud)
        {
            // Same loop as TitleSkillExecCalc, restricted to Item-mode skills. ClearItemStatus
            // runs first, so the item totals that CalcStatusItemSkill adds next start from a
            // cleared state on each recalculation instead of stacking.
            List<string> ret = new List<string>();
            ud.work.ClearItemStatus();
            for (int j = 0; j < this.skill.Count; j++)
            {
                if (skill[j].mode == global::SkillBase.SkillMode.Item)
                {
                    List<string> resSkills1;
                    if ((resSkills1 = skill[j].execCalac()) != null && resSkills1.Count > 0)
                    {
                        ret.AddRange(resSkills1);
                    }
                }
            }

            return ret;
        }

        //スキルによるステータスを算出 基本ステータス
        private void CalcStatusBase(UnitData ud, AbilityData ad)
        {
            // Each stat is the base value times the strengthening magnitude times the balance
            // coefficient, divided by 10000, plus the flat strengthening amount. Example: POW 100,
            // magnitude 100 and balance 100 give 100 × 100 × 100 / 10000 = 100, and a flat amount
            // of 5 makes 105. The debugLevel checks only gate logging.
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "CalcStatusBase()  ステータス基本値＝ステータス基本値×強化係数×バランス係数[133]＋強化定数　　※現在バランス係数は100");
            }
            // Both factors are multiplied in before the single division by 10000.
            ad.pow = ud.unitDatas.POW * ud.strengthMagnitude.pow * ud.CoeffBalance / 10000 + ud.strength.pow;
            ad.def = ud.unitDatas.DEF * ud.strengthMagnitude.def * ud.CoeffBalance / 10000 + ud.strength.def;
            ad.spd = ud.unitDatas.SPD * ud.strengthMagnitude.spd * ud.CoeffBalance / 10000 + ud.strength.spd;
            ad.wis = ud.unitDatas.WIS * ud.strengthMagnitude.wis * ud.CoeffBalance / 10000 + ud.strength.wis;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "ad.pow = ベース攻撃(" + ud.unitDatas.POW.ToString() + ") * 強化係数：攻撃(" + ud.strengthMagnitude.pow.ToString() + ") * バランス係数(" + ud.CoeffBalance.ToString() + ") / 10000 + 強化定数：攻撃(" + ud.strength.pow.ToString() + ") = " + ad.pow.ToString());
                CDebug.Logx(CDEnum.DATASET, "ad.def = ベース攻撃(" + ud.unitDatas.DEF.ToString() + ") * 強化係数：防御(" + ud.strengthMagnitude.def.ToString() + ") * バランス係数(" + ud.CoeffBalance.ToString() + ") / 10000 + 強化定数：防御(" + ud.strength.pow.ToString() + ") = " + ad.def.ToString());
                CDebug.Logx(CDEnum.DATASET, "ad.spd = ベース攻撃(" + ud.unitDatas.SPD.ToString() + ") * 強化係数：速度(" + ud.strengthMagnitude.spd.ToString() + ") * バランス係数(" + ud.CoeffBalance.ToString() + ") / 10000 + 強化定数：速度(" + ud.strength.pow.ToString() + ") = " + ad.spd.ToString());
                CDebug.Logx(CDEnum.DATASET, "ad.wis = ベース攻撃(" + ud.unitDatas.WIS.ToString() + ") * 強化係数：知力(" + ud.strengthMagnitude.wis.ToString() + ") * バランス係数(" + ud.CoeffBalance.ToString() + ") / 10000 + 強化定数：知力(" + ud.strength.pow.ToString() + ") = " + ad.wis.ToString());
            }
        }

        //スキルによるステータスを算出 称号スキル効果
        private void CalcStatusTitleSkill(UnitData ud, AbilityData ad)
        {
            // The additions below read ud.work.status, so the title skills run first.
            TitleSkillExecCalc(ud);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "ステータス基本値：攻撃(" + ad.pow.ToString() + ") + 称号増減値：攻撃(" + ud.work.status.pow.ToString() + ")");
                CDebug.Logx(CDEnum.DATASET, "ステータス基本値：防御(" + ad.def.ToString() + ") + 称号増減値：防御(" + ud.work.status.def.ToString() + ")");
                CDebug.Logx(CDEnum.DATASET, "ステータス基本値：速度(" + ad.spd.ToString() + ") + 称号増減値：速度(" + ud.work.status.spd.ToString() + ")");
                CDebug.Logx(CDEnum.DATASET, "ステータス基本値：知力(" + ad.wis.ToString() + ") + 称号増減値：知力(" + ud.work.status.wis.ToString() + ")");
            }
            // Title values are added to all four stats one for one, without scaling.
            ad.pow = ad.pow + ud.work.status.pow;
            ad.def = ad.def + ud.work.status.def;
            ad.spd = ad.spd + ud.work.status.spd;
            ad.wis = ad.wis + ud.work.status.wis;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "結果　ad.pow = " + ad.pow.ToString());
                CDebug.Logx(CDEnum.DATASET, "結果　ad.def = " + ad.def.ToString());
                CDebug.Logx(CDEnum.DATASET, "結果　ad.spd = " + ad.spd.ToString());
                CDebug.Logx(CDEnum.DATASET, "結果　ad.wis = " + ad.wis.ToString());
            }
        }

        //スキルによるステータスを算出 上限解放ボーナス
        private void CalcStatusLimitBonus(UnitData ud, AbilityData ad)
        {
            // The bonus is 50 / (sqrt(cost) + 0.5) × (rank mod 3), added truncated to pow and def
            // only. Example: cost 16 gives 50 / 4.5 ≈ 11.11, and rank 5 gives 5 mod 3 = 2, so
            // about 22.22 and +22 to each. Ranks that are multiples of 3 give no bonus.
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "CalcStatusLimitBonus()　上限解放ボーナス＝50÷（（√治療コスト）＋0.5）×(ランク%３)( ※ POWとDEF のみ)");
            }
            // The +0.5 keeps the divisor at 0.5 or more even when cost is 0.
            DOUBLE bonus = 50d / (((DOUBLE)(float)ud.cost).Sqrt + 0.5d);
            bonus *= (ud.levelData.rank % 3);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "上限解放ボーナス = 50÷（√治療コスト(" + ud.cost.ToString() + "）＋0.5）×(ランク%３)( ※ POWとDEF のみ) = " + bonus);
                CDebug.Logx(CDEnum.DATASET, "加算前　ad.pow = " + ad.pow.ToString() + "    ad.def = " + ad.def.ToString());
            }

            // The double-then-int cast truncates toward zero and drops the fractional part.
            ad.pow = ad.pow + (int)(double)bonus;
            ad.def = ad.def + (int)(double)bonus;

            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "加算後　ad.pow = " + ad.pow.ToString() + "    ad.def = " + ad.def.ToString());
            }
        }

        //スキルによるステータスを算出 忠誠ボーナス
        private void CalcStatusLoyalty(UnitData ud, AbilityData ad)
        {
            // The bonus is (loyalty - 25) / 2 / sqrt(cost), truncated, added to pow, def and spd,
            // with half of the truncated value on wis. Example: loyalty 45 and cost 4 give 20 / 2
            // / 2 = 5, so +5, +5, +5 and +2. Loyalty below 25 gives a penalty instead. Limit1All
            // runs on the totals afterwards.
            DOUBLE bonus = (ud.loyalty - 25d) / 2d / ((DOUBLE)(float)ud.cost).Sqrt;

            // The wis term halves the already truncated bonus with integer division, so 5 becomes
            // 2 and -5 becomes -2.
            ad.Add((int)(double)bonus, (int)(double)bonus, (int)(double)bonus, (int)(double)bonus / 2);

            ad.Limit1All();
        }

        //スキルによるステータスを算出 武勇ボーナス
        private void CalcStatusValor(UnitData ud, AbilityData ad)
        {
            // Same formula as the loyalty bonus, but driven by valor and added to pow and def
            // only. Example: valor 35 and cost 25 give 10 / 2 / 5 = 1. The loyalty-based value
            // computed in the debug block is only logged, never applied.
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "CalcStatusValor()　忠誠度ボーナス");
            }
            //武勇:valor:ボーナス
            DOUBLE bonus_pow = (ud.valor - 25d) / 2d / ((DOUBLE)(float)ud.cost).Sqrt;
            DOUBLE bonus_def = (ud.valor - 25d) / 2d / ((DOUBLE)(float)ud.cost).Sqrt;

            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                DOUBLE bonus_oldpow = (ud.loyalty - 25d) / 2d / ((DOUBLE)(float)ud.cost).Sqrt;
                CDebug.Logx(CDEnum.DATASET,
                    "旧忠誠ボーナス = (忠誠値:" +
                    ud.loyalty.ToString() +
                    " - 25) / 2 / √コスト(" +
                    ud.cost.ToString() +
                    ") = " +
                    bonus_oldpow
                );
                CDebug.Logx(CDEnum.DATASET,
                    "新忠誠ボーナス = (忠誠値:" +
                    ud.valor.ToString() +
                    " - 25) / 2 / √コスト(" +
                    ud.cost.ToString() +
                    ") = " +
                    bonus_pow
                );
            }

            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "加算前　ad.pow = " + ad.pow.ToString() + "    ad.def = " + ad.def.ToString());
            }
            // spd and wis receive 0, so valor never changes them.
            ad.Add((int)(double)bonus_pow, (int)(double)bonus_def, 0, 0);

            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "加算後　ad.pow = " + ad.pow.ToString() + "    ad.def = " + ad.def.ToString());
            }
        }

        //母体ボーナス
        private void CalcStatusMother(UnitData ud, AbilityData ad)
        {
            // Only units whose parent is above DataSetDef.NONINDEX get the bonus: motherBonus on
            // pow, def and spd, and motherBonus / 2 with integer division on wis.
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "CalcStatusMother()　母体評価ボーナス");
            }
            if (ud.parent > DataSetDef.NONINDEX)
            {
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDebug.Logx(CDEnum.DATASET, "母体評価ボーナス = " + ud.motherBonus.ToString() + "    知力のみ = " + (ud.motherBonus / 2).ToString());
                    CDebug.Logx(CDEnum.DATASET, "加算前　ad.pow = " + ad.pow.ToString() + "    ad.def = " + ad.def.ToString());
                }
                ad.Add(ud.motherBonus, ud.motherBonus, ud.motherBonus, ud.motherBonus / 2);
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDebug.Logx(CDEnum.DATASET, "加算後　ad.pow = " + ad.pow.ToString() + "    ad.def = " + ad.def.ToString());
                }
            }
        }

        //スキルによるステータスを算出 常設ステータス１
        private void CalcStatusMagnitude(UnitData ud, AbilityData ad)
        {
            // Scales the accumulated stats by experience and then by magnitude: result = (ad + ad
            // × sqrt(exp) / 1000 + trunc(sqrt(exp) / 50)) × magnitude / 100. Example: pow 200 and
            // exp 10000 give sqrt 100, so 200 × 0.1 = 20, plus 2, plus the original 200 = 222.
            // Magnitude 150 then gives 333, subject to the rounding inside AbilityData.Mul.
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "CalcStatusMagnitude()　常設ステータス１＝（（総合基本値＋(総合基本値×√exp÷1000))＋（√exp÷50））×倍率値");
                CDebug.Logx(CDEnum.DATASET, "総合基本値(" + ad.pow.ToString() + ", " + ad.def.ToString() + ", " + ad.spd.ToString() + ", " + ad.wis.ToString() + ")");
            }
            // The copy is taken before the first Mul overwrites ad, so the original totals can be
            // added back afterwards.
            DataSet.AbilityData ad_bak = new DataSet.AbilityData(ad);
            DOUBLE sqrtExp = ((DOUBLE)(float)ud.levelData.exp).Sqrt;

            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "√exp(" + ud.levelData.exp.ToString() + ")÷1000 = " + (sqrtExp / 1000d).ToString());
                CDebug.Logx(CDEnum.DATASET, "乗算前　ad(" + ad.pow.ToString() + ", " + ad.def.ToString() + ", " + ad.spd.ToString() + ", " + ad.wis.ToString() + ")");
            }
            ad.Mul(sqrtExp / 1000d);

            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "乗算後　ad(" + ad.pow.ToString() + ", " + ad.def.ToString() + ", " + ad.spd.ToString() + ", " + ad.wis.ToString() + ")");
                CDebug.Logx(CDEnum.DATASET, "√exp(" + ud.levelData.exp.ToString() + ")÷50 = " + (sqrtExp / 50d).ToString());
                CDebug.Logx(CDEnum.DATASET, "加算前　ad(" + ad.pow.ToString() + ", " + ad.def.ToString() + ", " + ad.spd.ToString() + ", " + ad.wis.ToString() + ")");
            }
            // This flat amount is the same for all four stats, unlike the proportional part.
            ad.Add((int)(sqrtExp / 50d));

            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "加算後　ad(" + ad.pow.ToString() + ", " + ad.def.ToString() + ", " + ad.spd.ToString() + ", " + ad.wis.ToString() + ")");
                CDebug.Logx(CDEnum.DATASET, "最初の総合基本値を加算する　総合基本値(" + ad_bak.pow.ToString() + ", " + ad_bak.def.ToString() + ", " + ad_bak.spd.ToString() + ", " + ad_bak.wis.ToString() + ")");
            }
            ad.Add(ad_bak);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "加算後　ad(" + ad.pow.ToString() + ", " + ad.def.ToString() + ", " + ad.spd.ToString() + ", " + ad.wis.ToString() + ")");
                CDebug.Logx(CDEnum.DATASET, "倍率値 = " + ud.magnitude.ToString() + " / 100");
            }
            // magnitude is a percentage, so 100 leaves the total unchanged.
            ad.Mul((DOUBLE)(float)ud.magnitude / 100d);

            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "乗算後　ad(" + ad.pow.ToString() + ", " + ad.def.ToString() + ", " + ad.spd.ToString() + ", " + ad.wis.ToString() + ")");
            }
        }

        //スキルによるステータスを算出 装備増減値
        private void CalcStatusItemSkill(UnitData ud, AbilityData ad)
        {
            // Runs after CalcStatusMagnitude in StatusExecCalcBase, so equipment values are added
            // flat and are not scaled by experience or magnitude.
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "CalcStatusItemSkill()　装備増減値  " + ud.unique);
            }
            ItemSkillExecCalc(ud);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "装備増減値(" + ud.work.itemStatus.pow.ToString() + ", " + ud.work.itemStatus.def.ToString() + ", " + ud.work.itemStatus.spd.ToString() + ", " + ud.work.itemStatus.wis.ToString() + ")");
                CDebug.Logx(CDEnum.DATASET, "加算前　ad(" + ad.pow.ToString() + ", " + ad.def.ToString() + ", " + ad.spd.ToString() + ", " + ad.wis.ToString() + ")");
            }
            ad.Add(ud.work.itemStatus);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "加算後　ad(" + ad.pow.ToString() + ", " + ad.def.ToString() + ", " + ad.spd.ToString() + ", " + ad.wis.ToString() + ")");
            }
        }

        /// <summary>
        /// Passes the unit's LTribe list to CalcStatusSkillAdd, which adds one value from it to all
        /// four stats; the L030, LDivine and L04Status helpers below work the same way with their
        /// own lists.
        /// </summary>
        private void CalcLTribe(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcLTribe);
        }

        private void CalcL030(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcL030);
        }

        private void CalcLDivine(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcLDivine);
        }

        private void CalcL04Status(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcL04Status);
        }

        /// <summary>
        /// Uses only the first entry of CalcM053: the full value on pow, def and spd, and a quarter
        /// by integer division on wis.
        /// </summary>
        private void CalcM053(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAddWisQuarter(ad, ud.work.CalcM053);
        }

        /// <summary>
        /// Subtracts through CalcStatusSkillSub. The N-prefixed helpers below read their lists with
        /// the same pairing rule as the add helpers.
        /// </summary>
        private void CalcNTribe(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcNTribe);
        }

        private void CalcN030(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcN030);
        }

        private void CalcNDivine(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcNDivine);
        }

        private void CalcN03Status(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcN03Status);
        }

        /// <summary>
        /// Applies only when the division's CheckAlive count is at least the threshold constant.
        /// CalcM050 below uses the same constant with the opposite comparison, so at exactly the
        /// threshold both apply.
        /// </summary>
        private void CalcL03Status(DivisionData dd, UnitData ud, AbilityData ad)
        {
            if (dd.CheckAlive() >= DataSetDef.CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER)
            {
                CalcStatusSkillAdd(ad, ud.work.CalcL03Status);
            }
        }

        private void CalcH10Status(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcH10Status);
        }

        /// <summary>
        /// Applies when CheckAlive is at most the same threshold used by CalcL03Status.
        /// </summary>
        private void CalcM050(DivisionData dd, UnitData ud, AbilityData ad)
        {
            if (dd.CheckAlive() <= DataSetDef.CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER)
            {
                CalcStatusSkillAdd(ad, ud.work.CalcM050);
            }
        }

        /// <summary>
        /// Builds a multiplier of 1 + CalcM051[0] × deaths / RATE100 and scales all four stats by
        /// it; with DEATHALL set the multiplier stays 1. Example: CalcM051[0] of 10 with two dead
        /// units raises the rate by 20 / RATE100. Only the first of the two initialised rate slots
        /// is used.
        /// </summary>
        private void CalcM051(DivisionData dd, UnitData ud, AbilityData ad)
        {
            List<DOUBLE> rate = DataSetDef.SetInitialize<DOUBLE>(2, (DOUBLE)1d);
            if (!dd.DEATHALL)
            {
                int deathCount = dd.CheckDeath();
                rate[0] += (DOUBLE)(float)ud.work.CalcM051[0] * (double)deathCount / (double)DataSetDef.RATE100;
            }
            ad.Mul(rate[0]);
        }

        /// <summary>
        /// Same as CalcM051, but reads CalcM052.
        /// </summary>
        private void CalcM052(DivisionData dd, UnitData ud, AbilityData ad)
        {
            List<DOUBLE> rate = DataSetDef.SetInitialize<DOUBLE>(2, (DOUBLE)1d);
            if (!dd.DEATHALL)
            {
                int deathCount = dd.CheckDeath();
                rate[0] += (DOUBLE)(float)ud.work.CalcM052[0] * (double)deathCount / (double)DataSetDef.RATE100;
            }
            ad.Mul(rate[0]);
        }

        private void CalcMTribe(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcMTribe);
        }

        private void CalcCalcM030(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcM030);
        }

        private void CalcM03Status(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcM03Status);
        }

        private void CalcMDivine(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcMDivine);
        }

        /// <summary>
        /// Passes a two-entry list whose first entry is RATE100, reduced by SUB_H105 when
        /// CHECK_H105 is set. CalcStatusSkillAdd then adds that amount to all four stats.
        /// </summary>
        private void CalcH105(UnitData ud, AbilityData ad)
        {
            int rate = ud.work.CHECK_H105 ? DataSetDef.RATE100 - DataSetDef.SUB_H105 : DataSetDef.RATE100;
            CalcStatusSkillAdd(ad, new List<int>() { rate, rate });
        }

        private void CalcTCSTribe(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcTCSTribe);
        }

        private void CalcTCSStatusUp(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcTCSStatusUp);
        }

        /// <summary>
        /// Subtracts the TCSStatusDown value from all four stats; it is the counterpart of
        /// CalcTCSStatusUp.
        /// </summary>
        private void CalcTCSStatusDown(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcTCSStatusDown);
        }

        //昼夜補正
        public void CalcDayNight(DataSet.DivisionData dd, DataSet.UnitData ud)
        {
            // By day CalcM060 is the bonus and CalcM061 the penalty; by night they swap. The
            // penalty is cancelled when the unit's CalcM063 (CalcM062 at night) plus the
            // division's CalcM064 (CalcM065) exceeds MIN_BATTLESKILLWORK_M. When that sum equals
            // the minimum and the unit's NIGHT flag is on by day, or off at night, divRate becomes
            // 2. Example: by day, with M060 10, M061 20 and the sum at the minimum, MulPer
            // receives 90.
            int addRate;
            int subRate;
            int divRate;
            if (gameD.weekTime.Day)
            {
                addRate = ud.work.CalcM060[0];
                subRate = (ud.work.CalcM063[0] + dd.work.CalcM064[0] > DataSetDef.MIN_BATTLESKILLWORK_M) ? 0 : ud.work.CalcM061[0];
                divRate = (ud.NIGHT && ud.work.CalcM063[0] + dd.work.CalcM064[0] == DataSetDef.MIN_BATTLESKILLWORK_M) ? 2 : 1;
                CDebug.Logx(CDEnum.SKILL, string.Format("昼夜補正(昼[半減有無：{0}]) [{1}] 種族夜：{2}  日中適応：{3} 日中赦免：{4}", divRate, ud.unique, ud.NIGHT, ud.work.CalcM063[0], dd.work.CalcM064[0]));
            }
            else
            {
                addRate = ud.work.CalcM061[0];
                subRate = (ud.work.CalcM062[0] + dd.work.CalcM065[0] > DataSetDef.MIN_BATTLESKILLWORK_M) ? 0 : ud.work.CalcM060[0];
                divRate = (!ud.NIGHT && ud.work.CalcM062[0] + dd.work.CalcM065[0] == DataSetDef.MIN_BATTLESKILLWORK_M) ? 2 : 1;
                CDebug.Logx(CDEnum.SKILL, string.Format("昼夜補正(夜[半減有無：{0}]) [{1}] 種族夜：{2}  夜戦適応：{3} 夜戦赦免：{4}", divRate, ud.unique, ud.NIGHT, ud.work.CalcM062[0], dd.work.CalcM065[0]));
            }
            // Bonus and penalty are applied as a single percentage in one MulPer call; a divRate
            // of 1 leaves the DivDef step neutral.
            ud.status.MulPer(100 + addRate - subRate);
            ud.status.DivDef((DOUBLE)(float)divRate);
        }

        /// <summary>
        /// Any M048 skill, active or not, forces wis to exactly 1. Status3ExecCalc calls this after
        /// the day/night, loyalty and encounter steps, so those steps cannot change the result.
        /// </summary>
        public void CalcM048(DataSet.UnitData ud)
        {
            if (GetSkillId("M048").Count > 0)
            {
                ud.status.wis = 1;
            }
        }

        /// <summary>
        /// Reads workSkill two entries at a time into powVal[0] and powVal[1]. After the loop
        /// powVal[0] holds the first entry of the last pair, and that single value is added to all
        /// four stats. The list is read in pairs, so it needs an even count; an empty list adds 0.
        /// Example: {5, 0, 8, 0} adds 8.
        /// </summary>
        private void CalcStatusSkillAdd(AbilityData ad, List<int> workSkill)
        {
            List<int> powVal = DataSetDef.SetInitialize<int>(2, 0);
            int i = 0;
            int j = 0;
            while (i < workSkill.Count)
            {
                powVal[j++] = workSkill[i++];
                powVal[j] = workSkill[i++];
                j = 0;
            }
            ad.Add(powVal[0]);
        }

        /// <summary>
        /// workSkill needs at least one entry; only workSkill[0] is used.
        /// </summary>
        private void CalcStatusSkillAddWisQuarter(AbilityData ad, List<int> workSkill)
        {
            ad.Add(workSkill[0], workSkill[0], workSkill[0], workSkill[0] / 4);
        }

        /// <summary>
        /// Mirror of CalcStatusSkillAdd: the same last-pair value is subtracted from all four
        /// stats.
        /// </summary>
        private void CalcStatusSkillSub(AbilityData ad, List<int> workSkill)
        {
            List<int> powVal = DataSetDef.SetInitialize<int>(2, 0);
            int i = 0;
            int j = 0;
            while (i < workSkill.Count)
            {
                powVal[j++] = workSkill[i++];
                powVal[j] = workSkill[i++];
                j = 0;
            }
            ad.Add(-powVal[0]);
        }

        //常設ステータスを算出
        public void StatusExecCalcBase(DataSet.UnitData ud)
        {
            // Builds the permanent stats from scratch. Init2 resets work and the passive
            // calculation skills run; then base, valor, mother and title values accumulate in ad
            // before CalcStatusMagnitude scales them, and item values are added last without
            // scaling. Moving a step across CalcStatusMagnitude changes whether that step gets
            // scaled.
            DataSet.AbilityData ad = new DataSet.AbilityData();
            ud.work.Init2();
            // Runs after Init2, so the passive skills act on the freshly reset work values.
            PassiveSkillExecCalc();
            CalcStatusBase(ud, ad);
            CalcStatusValor(ud, ad);
            CalcStatusMother(ud, ad);
            CalcStatusTitleSkill(ud, ad);
            CalcStatusMagnitude(ud, ad);
            CalcStatusItemSkill(ud, ad);
            ud.work.permanentStatus.Set(ad);
            ud.status.Set(ad);
            ud.status.Limit1All();
            // permanentStatus is set from ad before the clamp, while statusBase is copied from
            // status after Limit1All.
            ud.statusBase.Set(ud.status);
        }

        /// <summary>
        /// Delegates to StatusExecCalcBase; BattleStatusExecCalc calls it first.
        /// </summary>
        public void StatusExecCalc(DataSet.UnitData ud)
        {
            StatusExecCalcBase(ud);
        }

        /// <summary>
        /// Adds 100 to the first entries of CalcM051 and CalcM052, turning each bonus into a
        /// percentage that Status2ExecCalc divides by 100. Example: 20 becomes 120, a factor of
        /// 1.2. The addition accumulates, so a second call before work is reinitialised would add
        /// another 100; Status2ExecCalc calls it once, right after Status1ExecCalc.
        /// </summary>
        public void M050051052Calc(DataSet.UnitData ud)
        {
            ud.work.CalcM051[0] += 100;
            ud.work.CalcM052[0] += 100;
        }

        public void Status1ExecCalcL04Status2(DataSet.UnitData ud)
        {
            // The whole step is skipped when CHECK_H108 is set on the unit.
            if (!ud.work.CHECK_H108)
            {
                DataSet.DivisionData div = ud.DIVISION;
                // When the division's CalcM049 is positive, M046 plus M049 is added to the pow,
                // def and spd slots of the unit's CalcL04Status and a quarter of it to the wis
                // slot. M049 is then folded into CalcM046, which raises the m046 that
                // Status2ExecCalc reads later. Otherwise, with tactics skills enabled, M046 alone
                // is added.
                if (ud.DIVISION.work.CalcM049[0] > 0)
                {
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.攻撃, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0] + ud.work.CalcM049[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.防御, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0] + ud.work.CalcM049[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.速度, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0] + ud.work.CalcM049[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.知力, DataSetDef.ENUM_SETPOWVAL.加算, (ud.work.CalcM046[0] + ud.work.CalcM049[0]) / 4, 0);
                    ud.work.CalcM046[0] += ud.work.CalcM049[0];
                }
                else if (ud.work.enableTacticsSkill == 1)
                {
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.攻撃, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.防御, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.速度, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.知力, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0] / 4, 0);
                }
                // The per-stat arrays keep pow, def, spd and wis at positions 0, 2, 4 and 6. The
                // division's and the unit's CalcL04Status values are summed into the status.
                ud.status.Add(div.work.CalcL04Status[0] + ud.work.CalcL04Status[0], div.work.CalcL04Status[2] + ud.work.CalcL04Status[2], div.work.CalcL04Status[4] + ud.work.CalcL04Status[4], div.work.CalcL04Status[6] + ud.work.CalcL04Status[6]);
            }
        }

        //ステータス１を算出
        public void Status1ExecCalc(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData ud)
        {
            // Computes each stat as its base value plus flat skill adjustments plus a share of
            // equipment stats. L1 raises and N1 lowers all four; N03Status and H10Status lower,
            // and L03Status raises, the matching slot; equipment adds equip × CalcL050[0] /
            // RATE100. CalcL200 moves value from def to pow, and CalcL201 from spd to def.
            // Example: an L200 of 10 gives pow +10 and def -10.
            CDebug.Logx(CDEnum.DATASET, "ステータス１算出：" + ud.unique);
            Status1ExecCalcL04Status2(ud);
            if (ud.work.CalcL200[0] > 0)
            {
                CDebug.Logx(CDEnum.SKILL, string.Format("[L200]捨身の備【{0}】：{1}", ud.unique, ud.work.CalcL200[0]));
            }
            if (ud.work.CalcL201[0] > 0)
            {
                CDebug.Logx(CDEnum.SKILL, string.Format("[L201]不動の備【{0}】：{1}", ud.unique, ud.work.CalcL201[0]));
            }
            DataSet.AbilityData equipAD = GetEquipStatusSkill();
            // pow uses slot 0 of each per-stat array, and the def, spd and wis lines below use
            // slots 2, 4 and 6.
            ud.status.pow = ud.POW + ud.work.CalcL1[0] + ud.work.CalcL200[0] - ud.work.CalcN1[0] - ud.work.CalcN03Status[0] + ud.work.CalcL03Status[0] - ud.work.CalcH10Status[0] + equipAD.pow * ud.work.CalcL050[0] / DataSetDef.RATE100;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "ud.status.def = ud.DEF(" + ud.DEF.ToString() + ") + 活性値(" + ud.work.CalcL1[0].ToString() + ") - 弱体(" + ud.work.CalcN1[0].ToString() + ") - 弱体：防御(" + ud.work.CalcN03Status[2].ToString() + ") + 布陣：防御(" + ud.work.CalcL03Status[2].ToString() + ") - 削減：防御(" + ud.work.CalcH10Status[2].ToString() + ")");
            }
            ud.status.def = ud.DEF + ud.work.CalcL1[0] + ud.work.CalcL201[0] - ud.work.CalcL200[0] - ud.work.CalcN1[0] - ud.work.CalcN03Status[2] + ud.work.CalcL03Status[2] - ud.work.CalcH10Status[2] + equipAD.def * ud.work.CalcL050[0] / DataSetDef.RATE100;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "ud.status.spd = ud.SPD(" + ud.SPD.ToString() + ") + 活性値(" + ud.work.CalcL1[0].ToString() + ") - 弱体(" + ud.work.CalcN1[0].ToString() + ") - 弱体：速度(" + ud.work.CalcN03Status[4].ToString() + ") + 布陣：速度(" + ud.work.CalcL03Status[4].ToString() + ") - 削減：速度(" + ud.work.CalcH10Status[4].ToString() + ")");
            }
            ud.status.spd = ud.SPD + ud.work.CalcL1[0] - ud.work.CalcL201[0] - ud.work.CalcN1[0] - ud.work.CalcN03Status[4] + ud.work.CalcL03Status[4] - ud.work.CalcH10Status[4] + equipAD.spd * ud.work.CalcL050[0] / DataSetDef.RATE100;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "ud.status.wis = ud.WIS(" + ud.WIS.ToString() + ") + 活性値(" + ud.work.CalcL1[0].ToString() + ") - 弱体(" + ud.work.CalcN1[0].ToString() + ") - 弱体：知力(" + ud.work.CalcN03Status[6].ToString() + ") + 布陣：知力(" + ud.work.CalcL03Status[6].ToString() + ") - 削減：知力(" + ud.work.CalcH10Status[6].ToString() + ")");
            }
            // For wis only a quarter of L1 minus N1 applies, computed in floating point and then
            // truncated, so an L1 - N1 of 10 adds 2.
            ud.status.wis = ud.WIS + (int)(double)((DOUBLE)(float)(ud.work.CalcL1[0] - ud.work.CalcN1[0]) / 4d) - ud.work.CalcN03Status[6] + ud.work.CalcL03Status[6] - ud.work.CalcH10Status[6] + equipAD.wis * ud.work.CalcL050[0] / DataSetDef.RATE100;
        }

        //装備スキルによるステータス加算値
        private DataSet.AbilityData GetEquipStatusSkill()
        {
            // Sums the power of active Item-mode skills into one stat by id: S001 to pow, S002 to
            // def, S003 to spd and S004 to wis. Any other id contributes nothing.
            DataSet.AbilityData ret = new DataSet.AbilityData();
            foreach (SkillBase sb in GetSkillEquip())
            {
                switch (sb.id)
                {
                    case "S001":
                        ret.pow += sb.power;
                        break;
                    case "S002":
                        ret.def += sb.power;
                        break;
                    case "S003":
                        ret.spd += sb.power;
                        break;
                    case "S004":
                        ret.wis += sb.power;
                        break;
                }
            }
            return ret;
        }

        //母体リンク係数
        private DOUBLE CalcMotherCoeff(DataSet.UnitData ud)
        {
            // Returns 1.1 when the unit has a parent and a division member accepted by CheckUnit
            // carries the unitId of the first heroineData entry whose mother equals ud.parent;
            // otherwise it returns 1. If no heroineData entry matches, motherId keeps
            // DataSetDef.NULL.
            DOUBLE ret = (DOUBLE)1d;
            string motherId = DataSetDef.NULL;
            if (ud.parent > DataSetDef.NONINDEX)
            {
                for (int i = 0; i < userData.heroineData.Count; i++)
                {
                    if (ud.parent == userData.heroineData[i].mother)
                    {
                        motherId = userData.heroineData[i].unitId;
                        break;
                    }
                }
                for (int j = 0; j < ud.DIVISION.unit.Count; j++)
                {
                    // CheckUnit(j) is tested before unit[j].id is read, so only the slots it
                    // accepts are compared.
                    if (ud.DIVISION.CheckUnit(j) && ud.DIVISION.unit[j].id == motherId)
                    {
                        ret = (DOUBLE)1.1;
                        break;
                    }
                }
            }
            return ret;
        }

        //ステータス２を算出
        public void Status2ExecCalc(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData ud, List<DataSet.DivisionData> divAll)
        {
            // Scans the first BATTLECALC_BATTLEDIVISION_COUNT divisions of divAll for J035 and
            // J024 and checks divTo for J042, so divAll must hold at least that many divisions. It
            // then recomputes the Status1 values and the M051 and M052 percentages. Each stat is
            // (base + M050) × leader alignment × tactics factor × the product of the multipliers +
            // the leader policy bonus, truncated.
            CDebug.Logx(CDEnum.DATASET, "＋＋ ステータス２算出：" + ud.unique + " ＋＋");
            bool noGeograph = false;
            bool decisiveArea = false;
            bool trapArea = false;
            // Any enabled division carrying J035 or J024 sets the flag for this unit, not only for
            // units of that division.
            for (int idx = 0; idx < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT; idx++)
            {
                if (divAll[idx].ENABLE && divAll[idx].CheckJ035())
                {
                    noGeograph = true;
                    CDebug.Logx(CDEnum.SKILL, "　＋地形無効効果");
                }
                if (divAll[idx].ENABLE && divAll[idx].CheckJ024())
                {
                    decisiveArea = true;
                    CDebug.Logx(CDEnum.SKILL, "　＋決戦領域効果");
                }
            }
            if (divTo != null && divTo.CheckJ042())
            {
                trapArea = true;
                CDebug.Logx(CDEnum.SKILL, "　＋罠の領域効果");
            }
            // Status1ExecCalc must come first. It sets ud.status and can fold CalcM049 into
            // CalcM046, which the magnitude factors below read.
            Status1ExecCalc(divFrom, divTo, ud);
            M050051052Calc(ud);

            DOUBLE m050 = (DOUBLE)(float)ud.work.CalcM050[0];
            DOUBLE m051 = (DOUBLE)(float)ud.work.CalcM051[0] / 100d;
            DOUBLE m052 = (DOUBLE)(float)ud.work.CalcM052[0] / 100d;
            // Grows with battle progress: M053 × (battleRound - battleCount + 1) / 100 + 1.
            // Example: M053 5, battleRound 3 and battleCount 1 give 5 × 3 / 100 + 1 = 1.15.
            DOUBLE m053 = (DOUBLE)(float)ud.work.CalcM053[0] * (double)(gameD.battleRound - gameD.battleCount + 1) / 100d + 1d;
            DOUBLE m050Wis = (DOUBLE)(float)ud.work.CalcM050[0];
            DOUBLE m200 = (DOUBLE)1d;
            // Applies only at or below half of base max HP; for example, a CalcM200 of 20 gives
            // 1.2. It multiplies pow and def only.
            if (ud.hp.PerBaseMax <= 0.5f)
            {
                m200 = ((DOUBLE)100f + (DOUBLE)(float)ud.work.CalcM200[0]) / 100d;
            }
            // The terrain, week and curse values are percentages, turned into factors here by
            // dividing by 100.
            DOUBLE geograph = (DOUBLE)(float)ud.GetGeographEffect(divFrom.CheckJ023(), trapArea) / 100d;
            DOUBLE week = (DOUBLE)(float)ud.GetWeekCorrection() / 100d;
            DOUBLE curse = (DOUBLE)(float)ud.GetCurseCorrection() / 100d;
            // Tactics values are recalculated before being read, so the factors reflect the
            // division's current state.
            divFrom.work.TacticsStatusCalc();
            List<DOUBLE> tactics = divFrom.GetTacricsCorrection();

            // This branch forces 1 only when noGeograph is set. The trap check below decides the
            // final value and overrides it.
            if ((decisiveArea && !trapArea && geograph < 0d) || (trapArea && !decisiveArea && geograph > 0d) || (!decisiveArea && !trapArea))
            {
                geograph = noGeograph ? (DOUBLE)1f : geograph;
                CDebug.Logx(CDEnum.DATASET, string.Format("地形補正 (地形無効効果[{0}])：{1}", noGeograph, geograph));
            }
            // With a trap area, a decisive area or terrain nullification neutralises only a
            // positive terrain factor and leaves a negative one in place. Without a trap, either
            // one sets the factor to 1.
            if (trapArea)
            {
                geograph = ((decisiveArea || noGeograph) && geograph > 0d) ? (DOUBLE)1f : geograph;
            }
            else
            {
                geograph = (decisiveArea || noGeograph) ? (DOUBLE)1f : geograph;
            }

            // CHECK_H108 zeroes M046 here, matching the skip in Status1ExecCalcL04Status2.
            int m046 = ud.work.CHECK_H108 ? 0 : ud.work.CalcM046[0];
            // Skill percentages plus 100, divided by 100. Example: M1 10 and M03Status 5, with the
            // rest 0, give 115 / 100 = 1.15.
            DOUBLE magPow = (DOUBLE)((ud.work.CalcM1[0] + m046 + ud.work.CalcM048[0] + ud.work.CalcM03Status[0] + 100) / 100d);
            DOUBLE magDef = (DOUBLE)((ud.work.CalcM1[0] + m046 + ud.work.CalcM048[0] + ud.work.CalcM03Status[2] + 100) / 100d);
            DOUBLE magSpd = (DOUBLE)((ud.work.CalcM1[0] + m046 + ud.work.CalcM048[0] + ud.work.CalcM03Status[4] + 100) / 100d);
            // The wis slot of M03Status is weighted by 4 here, while only a quarter of the
            // resulting wis change is kept further down.
            DOUBLE magWis = (DOUBLE)((ud.work.CalcM1[0] + m046 + ud.work.CalcM048[0] + ud.work.CalcM03Status[6] * 4 + 100) / 100d);
            DOUBLE mother = CalcMotherCoeff(ud);

            DOUBLE totalPow = m051 * m052 * m053 * magPow * geograph * mother * week * curse * m200;
            DOUBLE totalDef = m051 * m052 * m053 * magDef * geograph * mother * week * curse * m200;
            // spd and wis leave out m200, so the low-HP factor affects pow and def only.
            DOUBLE totalSpd = m051 * m052 * m053 * magSpd * geograph * mother * week * curse;
            DOUBLE totalWis = m051 * m052 * m053 * magWis * geograph * mother * week * curse;

            CDebug.Logx(CDEnum.DATASET, "＋＋＋" + ud.unique + "：ステータス算出２＋＋＋");
            CDebug.Logx(CDEnum.DATASET, string.Format("M050(背水補正) = {0}    M051(報復補正) = {1}    M052(狂奔補正) = {2}    M053(加速進化補正) = {3}    M031(指揮値:攻撃) = {4}    M032(指揮値:防御) = {5}    M033(指揮値:速度) = {6}    M034(指揮値:知力) = {7}", m050, m051, m052, m053, magPow, magDef, magSpd, magWis));
            CDebug.Logx(CDEnum.DATASET, string.Format("母体リンク = {0}   地形補正 = {1}   加護補正 = {2}    異常呪い補正 = {3}    戦術補正 = ({4}, {5}, {6}, {7})　{8}】", mother, geograph, week, curse, tactics[0], tactics[1], tactics[2], tactics[3], ud.unique));
            CDebug.Logx(CDEnum.DATASET, string.Format("M200(火事場力・危機管理) = {0}　[{1}%]", m200, ud.hp.PerBaseMax * 100f));

            DataSet.AbilityData leaderPolicy = divFrom.GetLeaderPolicyBonus();
            DOUBLE leaderAlign = (DOUBLE)(divFrom.GetLeaderAlignmentBonusRate(ud) / 100d);
            // m050Wis is read from CalcM050 just like m050. The leader policy wis bonus is added
            // before the quartering below, so it is quartered too.
            int statusWis = (int)(double)(((DOUBLE)(float)ud.WIS + m050Wis) * leaderAlign * tactics[3] * totalWis) + leaderPolicy.wis;
            // Only a quarter of the difference from base WIS is kept, and integer division
            // truncates toward zero. Example: WIS 100 and a computed 140 give 100 + 40 / 4 = 110;
            // a computed 97 gives 100 + (-3 / 4) = 100.
            statusWis = ud.WIS + (statusWis - ud.WIS) / 4;
            // Truncation happens once, after the leader policy bonus has been added.
            int statusPow = (int)(double)(((DOUBLE)(float)ud.POW + m050) * leaderAlign * tactics[0] * totalPow + (double)leaderPolicy.pow);
            int statusDef = (int)(double)(((DOUBLE)(float)ud.DEF + m050) * leaderAlign * tactics[1] * totalDef + (double)leaderPolicy.def);
            int statusSpd = (int)(double)(((DOUBLE)(float)ud.SPD + m050) * leaderAlign * tactics[2] * totalSpd + (double)leaderPolicy.spd);

            CDebug.Logx(CDEnum.DATASET, string.Format("攻撃倍率 = {0}    防御倍率 = {1}    速度倍率 = {2}    知力倍率 = {3}", totalPow, totalDef, totalSpd, totalWis));
            CDebug.Logx(CDEnum.DATASET, string.Format("リーダー方針ボーナス = (P:{0}, D:{1}, S:{2}, W:{3})", leaderPolicy.pow, leaderPolicy.def, leaderPolicy.spd, leaderPolicy.wis));
            CDebug.Logx(CDEnum.DATASET, string.Format("リーダー性格ボーナス倍率 = {0}", leaderAlign));
            CDebug.Logx(CDEnum.DATASET, "ステータス計算");
            CDebug.Logx(CDEnum.DATASET, "攻撃 = (ud.POW + M050) * la * 戦術補正[(int)DataSetDef.ENUM_STATUS.攻撃] * wkm031 + lp.pow");
            CDebug.Logx(CDEnum.DATASET, string.Format("攻撃 = ({0} + {1}) * {2} * {3} * {4} + {5}    = {6}", ud.POW, m050, leaderAlign, tactics[0], totalPow, leaderPolicy.pow, statusPow));
            CDebug.Logx(CDEnum.DATASET, "防御 = (ud.DEF + M050) * la * 戦術補正[(int)DataSetDef.ENUM_STATUS.防御] * wkm032 + lp.def");
            CDebug.Logx(CDEnum.DATASET, string.Format("防御 = ({0} + {1}) * {2} * {3} * {4} + {5}    = {6}", ud.DEF, m050, leaderAlign, tactics[1], totalDef, leaderPolicy.def, statusDef));
            CDebug.Logx(CDEnum.DATASET, "速度 = (ud.SPD + M050) * la * 戦術補正[(int)DataSetDef.ENUM_STATUS.速度] * wkm032 + lp.def");
            CDebug.Logx(CDEnum.DATASET, string.Format("速度 = ({0} + {1}) * {2} * {3} * {4} + {5}    = {6}", ud.SPD, m050, leaderAlign, tactics[2], totalSpd, leaderPolicy.spd, statusSpd));
            CDebug.Logx(CDEnum.DATASET, "知力 = (ud.WIS - (((ud.WIS + M050_wis) * la * 戦術補正[(int)DataSetDef.ENUM_STATUS.知力] * wkm034 + lp.wis) - ud.WIS) / 4");
            CDebug.Logx(CDEnum.DATASET, string.Format("知力 = ({0} - ((({1} + {2}) * {3} * {4} * {5} + {6}) - {7}) / 4) = {8}", ud.WIS, ud.WIS, m050Wis, leaderAlign, tactics[3], totalWis, leaderPolicy.wis, ud.WIS, statusWis));

            // All four stats are written together and then clamped with Limit1All; Status3ExecCalc
            // continues from these values.
            ud.status.Set(statusPow, statusDef, statusSpd, statusWis);
            ud.status.Limit1All();
            CDebug.Logx(CDEnum.DATASET, "計算前ステータス　(" + ud.status.pow.ToString() + ", " + ud.status.def.ToString() + ", " + ud.status.spd.ToString() + ", " + ud.status.wis.ToString() + ")    下限１");
        }

        //ステータス３を算出
        public void Status3ExecCalc(DataSet.DivisionData divFrom, DataSet.UnitData ud)
        {
            // Applies the final adjustments in a fixed order: day and night scaling, halving
            // everything when loyalty is exactly 0, encounter scaling when encMag exceeds 1, the
            // M048 wis override, a Limit1All clamp and finally SetInitiative. Because M048 comes
            // after the multipliers, its value of 1 is not scaled.
            CDebug.Logx(CDEnum.DATASET, "ステータス３算出：" + ud.unique);
            CalcDayNight(divFrom, ud);
            // Only a loyalty of exactly 0 triggers the halving.
            if (ud.loyalty == 0)
            {
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDebug.Logx(CDEnum.DATASET, "忠誠値 (loyalty) が 0 のとき、戦闘ペナルティーとして全ての能力値が半減する");
                    CDebug.Logx(CDEnum.DATASET, "計算前ステータス　(" + ud.status.pow.ToString() + ", " + ud.status.def.ToString() + ", " + ud.status.spd.ToString() + ", " + ud.status.wis.ToString() + ")");
                }
                ud.status.HalfAll();
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDebug.Logx(CDEnum.DATASET, "計算前ステータス　(" + ud.status.pow.ToString() + ", " + ud.status.def.ToString() + ", " + ud.status.spd.ToString() + ", " + ud.status.wis.ToString() + ")    下限１");
                }
            }
            // An encMag at or below 1 leaves the stats unchanged.
            if (ud.work.encMag > 1d)
            {
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDebug.Logx(CDEnum.DATASET, "エンカウント用倍率 = " + ud.work.encMag);
                    CDebug.Logx(CDEnum.DATASET, "計算前ステータス　(" + ud.status.pow.ToString() + ", " + ud.status.def.ToString() + ", " + ud.status.spd.ToString() + ", " + ud.status.wis.ToString() + ")");
                }
                ud.status.EncMag(ud.work.encMag);
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDebug.Logx(CDEnum.DATASET, "計算前ステータス　(" + ud.status.pow.ToString() + ", " + ud.status.def.ToString() + ", " + ud.status.spd.ToString() + ", " + ud.status.wis.ToString() + ")    下限１");
                }
            }
            CalcM048(ud);
            ud.status.Limit1All();
            CDebug.Logx(CDEnum.DATASET, "ステータス３算出　最終ステータス　(" + ud.status.pow.ToString() + ", " + ud.status.def.ToString() + ", " + ud.status.spd.ToString() + ", " + ud.status.wis.ToString() + ")    下限１");
            // Runs last, after every status change and the clamp.
            ud.SetInitiative();
        }

        //戦闘用ステータスを算出
        public void BattleStatusExecCalc(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData ud, List<DataSet.DivisionData> divAll)
        {
            // Full battle recalculation: permanent stats first, then Status2 (which includes
            // Status1 and the multipliers), then Status3. Each later stage reads values the
            // earlier one stored on ud, so the three calls cannot be reordered.
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDebug.Logx(CDEnum.DATASET, "BattleStatusExecCalc    " + ud.unique);
            }
            StatusExecCalc(ud);
            Status2ExecCalc(divFrom, divTo, ud, divAll);
            Status3ExecCalc(divFrom, ud);
        }

        //開幕　自動使用スキルを計算
        public void AllTimingSkillExecCalc(DataSet.DivisionData divFrom, List<DataSet.DivisionData> divTo, DataSet.UnitData unitFrom)
        {
            // Runs skills with timing オール whose type lies between Create and Status, inclusive, in
            // the SkillType enum's declared order. Each is bound with setBase to the given
            // divisions and to a unit list holding only unitFrom, then executed in list order
            // without sorting. The returned strings are discarded.
            for (int j = 0; j < this.skill.Count; j++)
            {
                if (skill[j].timing == global::SkillBase.SkillTiming.オール && skill[j].type >= global::SkillBase.SkillType.Create && skill[j].type <= global::SkillBase.SkillType.Status)
                {
                    this.skill[j].setBase(divFrom, divTo, unitFrom, new List<UnitData>() { unitFrom });
                    this.skill[j].execCalac();
                }
            }
        }

        //開幕　自動使用スキルを計算
        public void AllTimingSkillExecCalcPrePassive(DataSet.DivisionData divFrom, List<DataSet.DivisionData> divTo, DataSet.UnitData unitFrom)
        {
            // Same as AllTimingSkillExecCalc, but only for InitPassive-type skills with timing
            // オール.
            for (int j = 0; j < this.skill.Count; j++)
            {
                if (skill[j].type == global::SkillBase.SkillType.InitPassive && skill[j].timing == global::SkillBase.SkillTiming.オール)
                {
                    this.skill[j].setBase(divFrom, divTo, unitFrom, new List<UnitData>() { unitFrom });
                    this.skill[j].execCalac();
                }
            }
        }

        public void AllTimingSkillExecCalcLegionPassive(DataSet.DivisionData divFrom, List<DataSet.DivisionData> divTo, DataSet.UnitData unitFrom)
        {
            // Runs the LegionPassive0 skills with timing オール, binding each to unitFrom, and
            // records their names only for the log lines. Nothing is logged when none ran.
            List<string> tempNameLst = new List<string>();
            for (int j = 0; j < this.skill.Count; j++)
            {
                if (skill[j].type == global::SkillBase.SkillType.LegionPassive0 && skill[j].timing == global::SkillBase.SkillTiming.オール)
                {
                    tempNameLst.Add(skill[j].name);
                    //レギオンパッシブスキルデータを復活
                    this.skill[j].setBase(divFrom, divTo, unitFrom, new List<UnitData>() { unitFrom });
                    this.skill[j].execCalac();
                }
            }
            if (tempNameLst.Count == 0)
            {
                return;
            }

            CDebug.Logx(CDEnum.DATASET, "LegionPassive0のオールのスキルを実行 : " + unitFrom.unique);

            for (int i = 0; i < tempNameLst.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, "[" + i.ToString() + "]実行スキル：" + tempNameLst[i]);
            }
        }

        //異常リストを取得
        public List<int> GetAilment()
        {
            // Returns one flag per entry of DataSetDef.STR_TAGAILMENT, set to 1 when any held
            // skill has that id, active or not. Several copies of an id still give 1.
            List<int> ret = DataSetDef.SetInitialize<int>(DataSetDef.STR_TAGAILMENT.Count, 0);
            for (int i = 0; i < skill.Count; i++)
            {
                int idx;
                if ((idx = DataSetDef.STR_TAGAILMENT.FindIndex(a => a == skill[i].id)) > -1)
                {
                    ret[idx] = 1;
                }
            }

            return ret;
        }


        //異常リストを取得
        public List<string> GetAilmentID()
        {
            // Returns the ids of held skills that appear in STR_TAGAILMENT in list order, one
            // entry per skill, so duplicates repeat.
            List<string> ret = new List<string>();
            for (int i = 0; i < skill.Count; i++)
            {
                if (DataSetDef.STR_TAGAILMENT.FindIndex(a => a == skill[i].id) > -1)
                {
                    ret.Add(skill[i].id);
                }
            }

            return ret;
        }

        public void ChangeSkillType(global::SkillBase.SkillTiming checkTiming)
        {
        }

        /// <summary>
        /// Executes the skills of sc, not those of this instance. It sorts sc by hierarchy, binds
        /// each skill with setBase to the given divisions and units, runs execCalac and
        /// concatenates the strings returned, skipping null or empty results. A null or empty sc
        /// gives an empty list. The callers here build sc from FindAll or GetSkillId, so the sort
        /// reorders that separate list and not this.skill.
        /// </summary>
        public List<string> BattleSkillExecCalc(SkillsControl sc, DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            List<string> ret = new List<string>();
            if (sc != null && sc.skill.Count > 0)
            {
                sc.Sort();
                List<string> resSkills1;
                for (int j = 0; j < sc.skill.Count; j++)
                {
                    sc.skill[j].setBase(fromDiv, toDiv, fromUnit, toUnit);
                    if ((resSkills1 = sc.skill[j].execCalac()) != null && resSkills1.Count > 0)
                    {
                        ret.AddRange(resSkills1);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs the assist skills of sc one by one. Each is bound to its own division as both
        /// source and sole target, with that division's units as targets. GetBattleCalcObj(null)
        /// must run before btlCalc is read for the division location, and assistUnit records
        /// fromDivLocate. sc must not be null, since its count is logged before any check.
        /// </summary>
        public List<string> BattleSkillExecCalcAssist(SkillsControl sc, DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit, int fromDivLocate)
        {
            List<string> ret = new List<string>();
            CDebug.Logx(CDEnum.DATASET, "アシストスキル数" + sc.skill.Count);

            if (sc.skill.Count > 0)
            {
                sc.Sort();
                List<string> resSkills1;
                for (int i = 0; i < sc.skill.Count; i++)
                {
                    CDebug.Logx(CDEnum.DATASET, "アシストスキル実行処理 " + fromDiv.unique + " / " + fromUnit.unique + "：" + sc.skill[i].id);
                    sc.skill[i].setBase(fromDiv, new List<DivisionData>() { fromDiv }, fromUnit, fromDiv.unit);
                    sc.skill[i].GetBattleCalcObj(null);
                    sc.skill[i].assistDiv = sc.skill[i].btlCalc.GetDivisionLocation(fromDiv);
                    sc.skill[i].assistUnit = fromDivLocate;
                    if ((resSkills1 = sc.skill[i].execCalac()) != null && resSkills1.Count > 0)
                    {
                        ret.AddRange(resSkills1);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs the non-assist skills whose timing is 計算 against the given divisions, with no
        /// target units.
        /// </summary>
        public List<string> BattleCalcTimingSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && a.timing == global::SkillBase.SkillTiming.計算) };
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, null);
        }

        /// <summary>
        /// For each id in arg, in argument order, returns the summed power of every held skill with
        /// that id, active or not. Example: two copies with power 3 and 4 give 7 in that slot; an
        /// id that is not held gives 0.
        /// </summary>
        public List<int> GetPowerTotal(params string[] arg)
        {
            List<int> ret = DataSetDef.SetInitialize<int>(arg.Length, 0);

            for (int i = 0; i < arg.Length; i++)
            {
                List<SkillBase> resSkills = skill.FindAll(a => a.id == arg[i]);
                for (int j = 0; j < resSkills.Count; j++)
                {
                    ret[i] += resSkills[j].power;
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs all 初期-timing skills whatever their target.
        /// </summary>
        public List<string> BattleInitSkillExecCalc(DataSet.UnitData fromUnit)
        {
            return this.BattleInitSkillExecCalc(fromUnit, null);
        }

        //戦闘開始時の初期化処理を開始
        public List<string> BattleInitSkillExecCalc(DataSet.UnitData fromUnit, string target)
        {
            // Selects the non-assist skills with timing 初期, and, when target is not null, only
            // those whose target equals it. They run with the unit's own division as source and
            // with no target divisions or units.
            SkillsControl sc = new SkillsControl { skill = (target != null) ? this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && a.timing == global::SkillBase.SkillTiming.初期 && a.target == target) : this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && a.timing == global::SkillBase.SkillTiming.初期) };
            return sc.BattleSkillExecCalc(sc, fromUnit.DIVISION, null, fromUnit, null);
        }

        //戦闘開始時の初期化処理を開始
        public List<string> BattleInitSkillExecCalc2(DataSet.UnitData fromUnit)
        {
            return this.BattleInitSkillExecCalc2(fromUnit, null);
        }

        public List<string> BattleInitSkillExecCalc2(DataSet.UnitData fromUnit, string target)
        {
            // Same selection as BattleInitSkillExecCalc, for timing 初期２.
            SkillsControl sc = new SkillsControl { skill = (target != null) ? this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && a.timing == global::SkillBase.SkillTiming.初期２ && a.target == target) : this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && a.timing == global::SkillBase.SkillTiming.初期２) };
            return sc.BattleSkillExecCalc(sc, fromUnit.DIVISION, null, fromUnit, null);
        }

        //パッシブスキルの実行
        //" 戦闘効果 ＝＞ 戦闘力計算用"
        //n h w p s
        public void PassiveSkillExecCalc()
        {
            // Selects the non-assist skills with timing 計算 and hierarchy Passive0 to Passive9 and
            // runs them with every setBase argument null, so they execute without a bound division
            // or unit. StatusExecCalcBase calls this right after Init2.
            SkillsControl sc = new SkillsControl { skill = skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && a.timing == global::SkillBase.SkillTiming.計算
            && (a.hierarchy == global::SkillBase.SkillHierarchy.Passive0
            || a.hierarchy == global::SkillBase.SkillHierarchy.Passive1
            || a.hierarchy == global::SkillBase.SkillHierarchy.Passive2
            || a.hierarchy == global::SkillBase.SkillHierarchy.Passive3
            || a.hierarchy == global::SkillBase.SkillHierarchy.Passive4
            || a.hierarchy == global::SkillBase.SkillHierarchy.Passive5
            || a.hierarchy == global::SkillBase.SkillHierarchy.Passive6
            || a.hierarchy == global::SkillBase.SkillHierarchy.Passive7
            || a.hierarchy == global::SkillBase.SkillHierarchy.Passive8
            || a.hierarchy == global::SkillBase.SkillHierarchy.Passive9)) };

            sc.BattleSkillExecCalc(sc, null, null, null, null);
        }

        //行動ターン外のスキルを戦闘開始時に処理させる
        public void BattleStartSkillExecCalc0(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit = null, List<DataSet.UnitData> toUnit = null)
        {
            // Opening-timing skills (開幕, 開幕継続 or 開幕ラウンド継続) of hierarchy Passive0 run against the
            // given divisions.
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => { if (a.mode != global::SkillBase.SkillMode.Assist) { if (a.timing == global::SkillBase.SkillTiming.開幕 || a.timing == global::SkillBase.SkillTiming.開幕継続 || a.timing == global::SkillBase.SkillTiming.開幕ラウンド継続) { return a.hierarchy == global::SkillBase.SkillHierarchy.Passive0; } } return false; }) };
            sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public void BattleStartSkillExecCalc1(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            // Same as BattleStartSkillExecCalc0, for hierarchy Passive1.
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => { if (a.mode != global::SkillBase.SkillMode.Assist) { if (a.timing == global::SkillBase.SkillTiming.開幕 || a.timing == global::SkillBase.SkillTiming.開幕継続 || a.timing == global::SkillBase.SkillTiming.開幕ラウンド継続) { return a.hierarchy == global::SkillBase.SkillHierarchy.Passive1; } } return false; }) };
            sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public void BattleStartSkillExecCalc2(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            // Same as BattleStartSkillExecCalc0, for hierarchy Passive2.
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => { if (a.mode != global::SkillBase.SkillMode.Assist) { if (a.timing == global::SkillBase.SkillTiming.開幕 || a.timing == global::SkillBase.SkillTiming.開幕継続 || a.timing == global::SkillBase.SkillTiming.開幕ラウンド継続) { return a.hierarchy == global::SkillBase.SkillHierarchy.Passive2; } } return false; }) };
            sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public void BattleStartSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            // Opening-timing skills of any hierarchy whose mode is neither Normal, Item nor
            // Assist.
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => { if (a.mode != global::SkillBase.SkillMode.Assist) { if (a.timing == global::SkillBase.SkillTiming.開幕 || a.timing == global::SkillBase.SkillTiming.開幕継続 || a.timing == global::SkillBase.SkillTiming.開幕ラウンド継続) { return a.mode != global::SkillBase.SkillMode.Normal && a.mode != global::SkillBase.SkillMode.Item; } } return false; }) };
            sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public List<SkillBase> GetBattleUnitSkill()
        {
            ChangeSkillType(global::SkillBase.SkillTiming.ラウンド);
            // Returns a new list holding the stored non-assist skills with timing ラウンド, ラウンド継続 or
            // 開幕ラウンド継続.
            return skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && (a.timing == global::SkillBase.SkillTiming.ラウンド || a.timing == global::SkillBase.SkillTiming.ラウンド継続 || a.timing == global::SkillBase.SkillTiming.開幕ラウンド継続));
        }

        public List<string> BattleUnitSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            // Runs the round-timed skills from GetBattleUnitSkill against the given divisions and
            // units.
            SkillsControl sc = new SkillsControl { skill = this.GetBattleUnitSkill() ?? new List<global::SkillBase>() };
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, toUnit);
        }

        //3ターン以上継続の効果を戦闘開始時に処理させる
        public List<string> BattleRoundContinueSkillExecCalc0(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            // Selects the non-assist Passive0 skills whose timing value has the bit of weight 2
            // set, so several timings can qualify at once.
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && ((int)a.timing & 2) > 0 && a.hierarchy == global::SkillBase.SkillHierarchy.Passive0) };
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public List<string> BattleRoundContinueSkillExecCalc1(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            // Same bit test as BattleRoundContinueSkillExecCalc0, for Passive1.
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && ((int)a.timing & 2) > 0 && a.hierarchy == global::SkillBase.SkillHierarchy.Passive1) };
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public List<string> BattleRoundContinueSkillExecCalc2(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit)
        {
            // Same bit test, for Passive2, with fromUnit bound.
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && ((int)a.timing & 2) > 0 && a.hierarchy == global::SkillBase.SkillHierarchy.Passive2) };
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, null);
        }

        public List<string> BattleRoundContinueSkillExecCalc3(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit)
        {
            // Same bit test, for Passive3, with fromUnit bound.
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && ((int)a.timing & 2) > 0 && a.hierarchy == global::SkillBase.SkillHierarchy.Passive3) };
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, null);
        }

        public List<string> BattleRoundStartSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            // Logs every held skill, then runs the non-assist skills with timing ラウンド開始時のみ or
            // 戦術全タイミング and logs the ones selected.
            SkillsControl sc = new SkillsControl();
            for (int i = 0; i < skill.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, " +所持ｽｷﾙID：" + skill[i].id + " 【" + skill[i].name + "】" + skill[i].timing.ToString());
            }
            sc.skill = this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && (a.timing == global::SkillBase.SkillTiming.ラウンド開始時のみ || a.timing == global::SkillBase.SkillTiming.戦術全タイミング));
            for (int i = 0; i < sc.skill.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, " +選出ｽｷﾙID：" + sc.skill[i].id + " 【" + sc.skill[i].name + "】");
            }

            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public List<string> BattleRoundEndSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            // Round-end counterpart using ラウンド終了時のみ or 戦術全タイミング, so 戦術全タイミング skills run at both
            // round start and round end.
            SkillsControl sc = new SkillsControl();
            for (int i = 0; i < skill.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, " +所持ｽｷﾙID：" + skill[i].id + " 【" + skill[i].name + "】" + skill[i].timing.ToString());
            }
            sc.skill = this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && (a.timing == global::SkillBase.SkillTiming.ラウンド終了時のみ || a.timing == global::SkillBase.SkillTiming.戦術全タイミング));
            for (int i = 0; i < sc.skill.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, " +選出ｽｷﾙID：" + sc.skill[i].id + " 【" + sc.skill[i].name + "】");
            }

            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        //対象が遅延チャージ後に即発動するかどうか
        public List<string> BattleRoundChargedSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            // Selects skills with timing チャージ後即発動 or 戦術全タイミング. Unlike the round start and end
            // versions this filter has no mode test, so Assist-mode skills are included.
            SkillsControl sc = new SkillsControl();
            for (int i = 0; i < skill.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, " +所持ｽｷﾙID：" + skill[i].id + " 【" + skill[i].name + "】");
            }

            sc.skill = this.skill.FindAll(a => a.timing == global::SkillBase.SkillTiming.チャージ後即発動 || a.timing == global::SkillBase.SkillTiming.戦術全タイミング);
            for (int i = 0; i < sc.skill.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, " +選出ｽｷﾙID：" + sc.skill[i].id + " 【" + sc.skill[i].name + "】");
            }

            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        //報酬を発生させる
        public List<string> BattlePaySkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit)
        {
            // Runs the non-assist skills with timing 報酬, bound to fromUnit.
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => a.mode != global::SkillBase.SkillMode.Assist && a.timing == global::SkillBase.SkillTiming.報酬) };
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, null);
        }

        //死神を実行する
        public List<string> BattleJ021ExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            // Runs only the active J021 skills, against the single division toDiv and the given
            // units.
            SkillsControl sc = new SkillsControl();
            sc.skill = this.GetSkillId("J021");
            sc.skill.RemoveAll(a => !a.execActive);
            return sc.BattleSkillExecCalc(sc, fromDiv, new List<DataSet.DivisionData>() { toDiv }, fromUnit, toUnit);
        }

        //破壊王を実行する
        public List<string> BattleJ022ExecCalc(DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit)
        {
            // Returns null rather than an empty list when fromUnit's skills include any H107, or
            // when their active H106 power totals more than 1, so callers must check for null.
            if (fromUnit.skills.skills.GetSkillId("H107").Count > 0 || fromUnit.skills.skills.GetSkillIdPowerValue("H106")[0] > 1)
            {
                return null;
            }

            SkillsControl sc = new SkillsControl();
            // Otherwise every J022 skill, active or not, runs with the unit's own division as
            // target and all of its units as targets.
            sc.skill = this.GetSkillId("J022");
            List<DataSet.UnitData> sTo = fromDiv.GetUnitData();
            return sc.BattleSkillExecCalc(sc, fromDiv, new List<DataSet.DivisionData>() { fromDiv }, fromUnit, sTo);
        }

        //連戦陣形
        public List<string> BattleH104ExecCalc(DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit)
        {
            // The division's H104 work is cleared before the H104 skills run, so the result
            // reflects only this execution.
            fromDiv.work.ClearH104();
            SkillsControl sc = new SkillsControl();
            sc.skill = this.GetSkillId("H104");
            List<DataSet.UnitData> sTo = fromDiv.GetUnitData();
            return sc.BattleSkillExecCalc(sc, fromDiv, new List<DataSet.DivisionData>() { fromDiv }, fromUnit, sTo);
        }

        //O001〜004を実行する
        public List<string> BattleO001004SkillExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            // O001 runs against toDiv first; O002, O003 and O004 then run against fromDiv, and
            // their strings are appended after those of O001.
            SkillsControl sc = new SkillsControl();
            sc.skill = this.skill.FindAll(a => a.id == "O001");
            List<string> ret = sc.BattleSkillExecCalc(sc, fromDiv, new List<DataSet.DivisionData>() { toDiv }, null, null);
            sc.skill = this.skill.FindAll(a => a.id == "O002" || a.id == "O003" || a.id == "O004");
            ret.AddRange(sc.BattleSkillExecCalc(sc, fromDiv, new List<DataSet.DivisionData>() { fromDiv }, null, null));
            return ret;
        }


        //アシストスキル
        public List<string> AssistSkillExecCalc(SkillBase.SkillHierarchy sh, SkillBase.SkillMode sm, SkillBase.SkillTiming tm, DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit, int fromDivLocate, out List<SkillBase> sblst)
        {
            // Runs every skill whose hierarchy, mode and timing all match exactly, each in its own
            // single-skill control so it gets its own binding and location. The skills run are
            // reported in sblst in list order, alongside the concatenated strings.
            sblst = new List<SkillBase>();
            List<string> ret = new List<string>();
            CDebug.Logx(CDEnum.DATASET, "【" + fromUnit.unique + "】アシストスキル実行開始： スキル数 [" + skill.Count + "]");
            for (int i = 0; i < skill.Count; i++)
            {
                if (skill[i].hierarchy == sh && skill[i].mode == sm && skill[i].timing == tm)
                {
                    CDebug.Logx(CDEnum.DATASET, " ＝＞ アシストスキル実行中 :[" + skill[i].id + "] " + skill[i].name + "  階層：" + skill[i].hierarchy + "/" + sh + " モード：" + skill[i].mode + "/" + sm + " ﾀｲﾐﾝｸﾞ：" + skill[i].timing + "/" + tm);
                    SkillsControl sc = new SkillsControl();
                    sc.skill.Add(skill[i]);
                    sblst.Add(skill[i]);

                    ret.AddRange(sc.BattleSkillExecCalcAssist(sc, fromDiv, fromUnit, fromDivLocate));
                }
            }

            return ret;
        }

        //内政タイミングスキル
        public List<string> InternalSkillExecCalc(DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit)
        {
            // Runs every Internal-mode skill, with no timing filter, bound to fromDiv and
            // fromUnit.
            SkillsControl sc = new SkillsControl { skill = this.skill.FindAll(a => a.mode == global::SkillBase.SkillMode.Internal) };
            return sc.BattleSkillExecCalc(sc, fromDiv, null, fromUnit, null);
        }

        //指定したスキルを実行する
        public List<string> BattleSkillExecCalc(string sid, DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            // Works on a temporary list: DelNotExecActive prunes the inactive entries from that
            // list only, so this.skill keeps them.
            SkillsControl sc = new SkillsControl();
            sc.skill = this.GetSkillId(sid);    //スキルデータが OFF でも除外しない
            sc.DelNotExecActive();
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, toUnit);
        }

        //指定したスキルを実行する
        public List<string> BattleSkillExecCalcMax(string sid, DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            // Like BattleSkillExecCalc(string, ...), but after removing inactive entries it keeps
            // only the one with the highest power, the earliest on ties, so a single copy runs.
            SkillsControl sc = new SkillsControl();

            sc.skill = this.GetSkillId(sid);    //スキルデータが OFF でも除外しない
            sc.DelNotExecActive();
            sc.DelAllNotMax();

            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, toUnit);
        }

        //スキルIDで抽出
        public List<SkillBase> GetSkillId(params string[] ids)
        {
            // Concatenates the matches for each id in argument order and returns the stored
            // instances. Repeating an id repeats its matches, so GetSkillId(x, x) lists each x
            // skill twice. Passing no ids gives an empty list.
            List<SkillBase> ret = new List<SkillBase>();

            for (int i = 0; i < ids.Length; i++)
            {
                ret.AddRange(skill.FindAll(a => a.id == ids[i]));
            }
            return ret;
        }

        //アクティブで有効なスキルIDで抽出
        public List<SkillBase> GetSkillIdActive(params string[] ids)
        {
            // Same as GetSkillId, but keeps only active skills.
            List<SkillBase> ret = new List<SkillBase>();

            for (int i = 0; i < ids.Length; i++)
            {
                ret.AddRange(skill.FindAll(a => a.id == ids[i] && a.execActive));
            }
            return ret;
        }

        //スキル表示名で抽出
        public List<SkillBase> GetSkillName(params string[] names)
        {
            // Trims each requested name but compares it with the stored names as they are.
            List<SkillBase> ret = new List<SkillBase>();
            for (int i = 0; i < names.Length; i++)
            {
                string strTemp = names[i].Trim();
                ret.AddRange(skill.FindAll(a => a.name == strTemp));
            }
            return ret;
        }

        //アクティブで有効なスキル表示名で抽出
        public List<SkillBase> GetSkillNameActive(params string[] names)
        {
            List<SkillBase> ret = new List<SkillBase>();
            for (int i = 0; i < names.Length; i++)
            {
                string strTemp = names[i].Trim();
                ret.AddRange(skill.FindAll(a => a.name == strTemp && a.execActive));
            }
            return ret;
        }

        //指定のスキル名称のものを一つだけ返す
        public SkillBase GetSkillNameSingle(string names)
        {
            // Returns the first match in list order, or null when none matches.
            string strTemp = names.Trim();
            return skill.Find(a => a.name == strTemp);
        }

        //アクティブで有効なスキルIDで抽出した件数
        public int GetSkillIdActiveCount(string id)
        {
            // Counts the active skills with the id; inactive ones are found but not counted.
            List<SkillBase> resSkill = GetSkillId(id);

            int ret = 0;
            for (int i = 0; i < resSkill.Count; i++)
            {
                ret = (!resSkill[i].execActive) ? ret : ret + 1;
            }
            return ret;
        }

        //アクティブで有効なスキルIDで抽出した件数
        public int GetSkillNameActiveCount(string nm)
        {
            // Same count, keyed by display name.
            List<SkillBase> resSkill = GetSkillName(nm);

            int ret = 0;
            for (int i = 0; i < resSkill.Count; i++)
            {
                ret = (!resSkill[i].execActive) ? ret : ret + 1;
            }
            return ret;
        }

        //アクティブで有効なスキルIDで抽出したパワー＆ヴァリューの合計値
        public List<int> GetSkillIdPowerValue(string ids)
        {
            // Slot 0 is the summed power and slot 1 the summed value of the active skills with the
            // id; both stay 0 when none match. BattleJ022ExecCalc compares slot 0 with 1.
            List<int> ret = DataSetDef.SetInitialize<int>(2, 0);

            List<SkillBase> resSkill = GetSkillIdActive(ids);
            for (int i = 0; i < resSkill.Count; i++)
            {
                ret[0] += resSkill[i].power;
                ret[1] += resSkill[i].value;
            }
            return ret;
        }

        //アクティブで有効なスキル表示名で抽出したパワー＆ヴァリューの合計値
        public List<int> GetSkillNamePowerValue(string nm)
        {
            // Name-keyed version of GetSkillIdPowerValue.
            List<int> ret = DataSetDef.SetInitialize<int>(2, 0);

            List<SkillBase> resSkill = GetSkillNameActive(nm);
            for (int i = 0; i < resSkill.Count; i++)
            {
                ret[0] += resSkill[i].power;
                ret[1] += resSkill[i].value;
            }
            return ret;
        }

        public List<SkillBase> GetSkillCreate(global::SkillBase.SkillTiming skillTiming)
        {
            // A timing whose underlying value is 0 turns off the timing filter and returns every
            // Create skill.
            if (skillTiming != 0)
            {
                return skill.FindAll(a => a.type == global::SkillBase.SkillType.Create && a.timing == skillTiming);
            }

            return skill.FindAll(a => a.type == global::SkillBase.SkillType.Create);
        }

        //スキルを抽出する
        public List<SkillBase> GetSkillMode(params global::SkillBase.SkillMode[] skillMode)
        {
            // Results are grouped by mode in argument order, and repeated modes repeat their
            // matches.
            List<SkillBase> ret = new List<SkillBase>();

            for (int i = 0; i < skillMode.Length; i++)
            {
                ret.AddRange(skill.FindAll(a => a.mode == skillMode[i]));
            }
            return ret;
        }

        //アクティブなスキルを抽出する
        public List<SkillBase> GetSkillModeActive(params global::SkillBase.SkillMode[] skillMode)
        {
            // Same as GetSkillMode, but keeps only active skills.
            List<SkillBase> ret = new List<SkillBase>();

            for (int i = 0; i < skillMode.Length; i++)
            {
                ret.AddRange(skill.FindAll(a => a.mode == skillMode[i] && a.execActive));
            }
            return ret;
        }

        //アイテムスキル
        public List<SkillBase> GetSkillEquip()
        {
            // Active Item-mode skills; GetEquipStatusSkill sums these.
            return GetSkillModeActive(global::SkillBase.SkillMode.Item);
        }

        //パッシブスキル
        public List<SkillBase> GetPassiveSkill()
        {
            // Filters on type Passive0 to Passive9, not on hierarchy as PassiveSkillExecCalc does,
            // and includes inactive skills.
            return skill.FindAll(a => a.type == global::SkillBase.SkillType.Passive0
            || a.type == global::SkillBase.SkillType.Passive1
            || a.type == global::SkillBase.SkillType.Passive2
            || a.type == global::SkillBase.SkillType.Passive3
            || a.type == global::SkillBase.SkillType.Passive4
            || a.type == global::SkillBase.SkillType.Passive5
            || a.type == global::SkillBase.SkillType.Passive6
            || a.type == global::SkillBase.SkillType.Passive7
            || a.type == global::SkillBase.SkillType.Passive8
            || a.type == global::SkillBase.SkillType.Passive9);
        }

        //レギオンパッシブスキル
        public List<SkillBase> GetLegionPassiveSkill()
        {
            return skill.FindAll(a => a.type == global::SkillBase.SkillType.LegionPassive0);
        }

        //アクティブスキル
        public List<SkillBase> GetActiveSkill()
        {
            // Filters on type Active0 to Active4, active or not.
            return skill.FindAll(a => a.type == global::SkillBase.SkillType.Active0
            || a.type == global::SkillBase.SkillType.Active1
            || a.type == global::SkillBase.SkillType.Active2
            || a.type == global::SkillBase.SkillType.Active3
            || a.type == global::SkillBase.SkillType.Active4);
        }

        //スキルの対象検索判定 防御判定
        public List<bool> TargetCheckSkillDef()
        {
            // Sets one flag per entry of STR_CHECKTARGET_DEF2 for each id held by an active skill.
            // FindAll is used only for its side effect: the predicate assigns idx and then sets
            // retlst[idx] through an assignment that evaluates to true. execActive is tested
            // before that assignment, so inactive skills set nothing. Slot 5 is then folded into
            // slot 2, so DEF2 needs at least six entries.
            List<bool> retlst = DataSetDef.SetInitialize<bool>(DataSetDef.STR_CHECKTARGET_DEF2.Count, false);
            int idx = 0;

            skill.FindAll(a => (idx = DataSetDef.STR_CHECKTARGET_DEF2.FindIndex(b => b == a.id)) > -1 && a.execActive && (retlst[idx] = true));

            //見切り発車かどうか
            if (!retlst[2] && retlst[5])
            {
                retlst[2] = true;
            }

            // Drops the tail past the shorter list, so only the first STR_CHECKTARGET_DEF.Count
            // flags are returned.
            retlst.RemoveRange(DataSetDef.STR_CHECKTARGET_DEF.Count, DataSetDef.STR_CHECKTARGET_DEF2.Count - DataSetDef.STR_CHECKTARGET_DEF.Count);

            return retlst;
        }


        //見切り発車H106を２つ以上持っていたら消去する
        public void CheckH106()
        {
            // With two or more H106 skills, active or not, every copy's count is set to 0; with
            // one or none nothing changes. RoundEnd calls this before decrementing.
            List<SkillBase> resSkill;
            if ((resSkill = skill.FindAll(a => a.id == "H106")) != null)
            {
                if (resSkill.Count >= 2)
                {
                    for(int i = 0; i < resSkill.Count; i++)
                    {
                        resSkill[i].count = 0;
                    }
                }
            }
        }

        //脅迫のスキルがあるか
        public bool CheckI005()
        {
            // True when at least one I005 skill is active.
            bool ret = false;

            List<SkillBase> resSkill;
            if ((resSkill = skill.FindAll(a => a.id == "I005")) != null && resSkill.Count > 0)
            {
                resSkill.RemoveAll(a => !a.execActive);
                ret = (resSkill.Count > 0) ? true : ret;
            }

            return ret;
        }

        //防御判定に絡む相殺スキルを取得
        public bool CheckI013()
        {
            // When ExtraConstants.CHECK_I030 is set and an active I030 exists, the result is false
            // without looking at I013. Otherwise it is true only if an active I013 exists.
            bool ret = false;
            if (!ExtraConstants.CHECK_I030 || !CheckI030())
            {
                List<SkillBase> resSkill;
                if ((resSkill = skill.FindAll(a => a.id == "I013")) != null && resSkill.Count > 0)
                {
                    resSkill.RemoveAll(a => !a.execActive);
                    ret = resSkill.Count > 0;
                }
            }

            return ret;
        }

        //防御判定に絡む相殺スキルを取得
        public bool CheckI030()
        {
            // True when at least one I030 skill is active.
            bool ret = false;

            List<SkillBase> resSkill;
            if ((resSkill = skill.FindAll(a => a.id == "I030")) != null && resSkill.Count > 0)
            {
                resSkill.RemoveAll(a => !a.execActive);
                ret = resSkill.Count > 0;
            }

            return ret;
        }

        //防御判定に絡む相殺スキルを取得
        public bool CheckI031()
        {
            // True when at least one I031 skill is active.
            bool ret = false;

            List<SkillBase> resSkill;
            if ((resSkill = skill.FindAll(a => a.id == "I031")) != null && resSkill.Count > 0)
            {
                resSkill.RemoveAll(a => !a.execActive);
                ret = resSkill.Count > 0;
            }

            return ret;
        }

        //確率で追撃を保持する回避ダメージ補正を取得する
        public int GetValueI030(bool sw = false)
        {
            // Sums the power of active skills. With sw true only I030 counts; otherwise I013 and
            // I030 both count. Example: an active I013 of power 10 and an active I030 of power 15
            // give 25.
            int ret = 0;

            List<SkillBase> resSkill;

            if (sw)
            {
                resSkill = GetSkillId("I030");
            }
            else
            {
                resSkill = GetSkillId("I013", "I030");
            }
            if (resSkill != null && resSkill.Count > 0)
            {
                resSkill.RemoveAll(a => !a.execActive);
                foreach (SkillBase sb in resSkill)
                {
                    ret += sb.power;
                }
            }

            return ret;
        }

        //確率で追撃を保持する回避ダメージ補正を取得する
        public int GetValueI031(int J038)
        {
            // Sums the active I013 and I031 power and subtracts J038, never going below 0.
            // Example: 30 with J038 10 gives 20; 5 with J038 10 gives 0.
            int ret = 0;

            CDebug.Logx(CDEnum.SKILL, "疾風迅雷のスキル値取得　(防御側追撃阻止[" + J038 + ")]");

            List<SkillBase> resSkill;
            if ((resSkill = GetSkillId("I013", "I031")) != null && resSkill.Count > 0)
            {
                resSkill.RemoveAll(a => !a.execActive);
                foreach (SkillBase sb in resSkill)
                {
                    ret += sb.power;
                }
            }

            CDebug.Logx(CDEnum.SKILL, "疾風迅雷＋確率追撃合計[" + ret + "]　(防御側追撃阻止[" + J038 + ")]");
            return ((ret - J038) >= 0) ? ret - J038 : 0;
        }

        //確率で追撃を保持する回避ダメージ補正を取得する
        public DOUBLE AddDamageI013I030(DOUBLE dam)
        {
            // Scales dam by (100 + GetValueI030()) / 100, with I013 included. Example: dam 200
            // with a sum of 25 gives 250.
            DOUBLE add = (DOUBLE)(100d + GetValueI030());

            CDebug.Logx(CDEnum.SKILL, "乾坤一擲＋確率追撃の合算値：" + add);
            CDebug.Logx(CDEnum.SKILL, "ダメージ値(" + dam + " × " + add + " ÷ 100d) = " + ((dam * add) / 100d));

            return (dam * add) / 100d;
        }

        //確率で追撃を保持する回避ダメージ補正を取得する
        public DOUBLE AddDamageI013I031(DOUBLE dam, int J038, ref DOUBLE add)
        {
            // Like AddDamageI013I030, but uses GetValueI031(J038). The factor before the division
            // by 100 is also handed back through add, so a sum of 20 leaves add at 120.
            add = (DOUBLE)(100d + GetValueI031(J038));

            CDebug.Logx(CDEnum.SKILL, "(100＋疾風迅雷＋確率追撃ー追撃阻止[" + J038 + "])の合算値：" + add);
            CDebug.Logx(CDEnum.SKILL, "ダメージ値(" + dam + " × " + add + " ÷ 100d) = " + ((dam * add) / 100d));

            return (dam * add) / 100d;
        }

        //渡したスキルIDが上から順に見て持っていたら即リターンする
        public bool CheckSkillId(params string[] idlst)
        {
            // Stops at the first id with an active skill and returns true. Otherwise resSkills1
            // ends as the last id's list with inactive skills removed, which gives false. An empty
            // idlst leaves it null, which also gives false.
            List<SkillBase> resSkills1 = null;
            for (int i = 0; i < idlst.Length; i++)
            {
                resSkills1 = skill.FindAll(a => a.id == idlst[i]);
                if (resSkills1 != null && resSkills1.Count > 0)
                {
                    resSkills1.RemoveAll(a => !a.execActive);
                    if (resSkills1.Count > 0)
                    {
                        break;
                    }
                }
            }
            if(resSkills1 == null || resSkills1.Count <= 0)
            {
                return false;
            }
            return true;
        }

        public List<int> GetSkillG001005()
        {
            // Counts the active skills for each entry of STR_G001_005, matched by display name
            // rather than id. FindAll is used only for the side effect of the increment.
            List<int> retlst = DataSetDef.SetInitialize(DataSetDef.STR_G001_005.Count, 0);
            int idx = 0;
            skill.FindAll(a => (idx = DataSetDef.STR_G001_005.FindIndex(b => b == a.name)) > -1 && a.execActive && ++retlst[idx] > 0);
            return retlst;
        }

        public List<int> GetSkillJ001007()
        {
            // Same counting against STR_J001_007, also matched by name.
            List<int> retlst = DataSetDef.SetInitialize(DataSetDef.STR_J001_007.Count, 0);
            int idx = 0;
            skill.FindAll(a => (idx = DataSetDef.STR_J001_007.FindIndex(b => b == a.name)) > -1 && a.execActive && ++retlst[idx] > 0);
            return retlst;
        }

        public List<int> GetAttackSkill()
        {
            // Counts by id against STR_CHECKATTACKSKILLID while the result is sized from
            // STR_CHECKATTACKSKILL, so every index found in the id list must be below that list's
            // count.
            List<int> retlst = DataSetDef.SetInitialize(DataSetDef.STR_CHECKATTACKSKILL.Count, 0);
            int idx = 0;

            skill.FindAll(a => (idx = DataSetDef.STR_CHECKATTACKSKILLID.FindIndex(b => b == a.id)) > -1 && a.execActive && ++retlst[idx] > 0);

            return retlst;
        }

        public List<int> GetDeffenceSkill()
        {
            // Defence counterpart: sized from STR_CHECKDEFENCESKILL and matched against
            // STR_CHECKDEFENCESKILLID.
            List<int> retlst = DataSetDef.SetInitialize(DataSetDef.STR_CHECKDEFENCESKILL.Count, 0);
            int idx = 0;

            skill.FindAll(a => (idx = DataSetDef.STR_CHECKDEFENCESKILLID.FindIndex(b => b == a.id)) > -1 && a.execActive && ++retlst[idx] > 0);

            return retlst;
        }

        public void SetExecActiveAll()
        {
            // Calls SetExecActive on every held skill in list order.
            for(int i = 0; i < skill.Count; i++)
            {
                skill[i].SetExecActive();
            }
        }

        public void GetCountPassive(List<string> checkStringList, ref List<int> countList)
        {
        }


        public List<SkillBase> GetAbnormalSkill()
        {
            return skill.FindAll(a => a.mode == global::SkillBase.SkillMode.Abnormal);
        }

        public List<SkillBase> GetEnhanceSkill()
        {
            return skill.FindAll(a => a.mode == global::SkillBase.SkillMode.Enhance);
        }


        //課題対応表：No.68対策
        public bool DelAilment2()
        {
            // Deletes every id listed in STR_TAGAILMENT2 through Del(string), which calls each
            // removed skill's hook, and returns true if any id was removed. The loop does not stop
            // at the first hit, so all listed ids are cleared.
            bool ret = false;
            for(int i = 0; i < DataSetDef.STR_TAGAILMENT2.Count; ++i)
            {
                ret = (Del(DataSetDef.STR_TAGAILMENT2[i])) ? true : ret;
            }
            return ret;
        }

        //課題対応表：No.68対策
        public void SetExecActiveSkillC01()
        {
            // Calls SetExecActive on every held skill with one of the six C01 ids, in argument
            // order.
            List<SkillBase> resSkills = this.GetSkillId("C0100", "C0101", "C0102", "C0103", "C0104", "C0105");
            for (int i = 0; i < resSkills.Count; ++i)
            {
                resSkills[i].SetExecActive();
            }
        }

        /// <summary>
        /// Returns [power, value] for skills with skillId, narrowed to those whose index equals
        /// index unless index is DataSetDef.NONINDEX. With no match both are -1. When sw is 0 it
        /// takes the last match's fields as stored; any other sw sums them, each field skipping
        /// entries of -1 or less. Example: powers 3, -1 and 4 sum to 7.
        /// </summary>
        public List<int> GetQSkill(string skillId, int index, int sw)
        {
            List<SkillBase> sbLst = new List<SkillBase>();
            List<SkillBase> resSkills;
            List<int> ret = DataSetDef.SetInitialize(2, -1);


            if ((resSkills = this.GetSkillId(skillId)) != null)
            {
                sbLst.AddRange((index == DataSetDef.NONINDEX) ? resSkills : resSkills.FindAll(a => a.index == index));
                if (sbLst != null && sbLst.Count > 0)
                {
                    if (sw == 0)
                    {
                        ret[0] = sbLst[sbLst.Count - 1].power;
                        ret[1] = sbLst[sbLst.Count - 1].value;
                    }
                    else
                    {
                        ret[0] = ret[1] = 0;
                        for (int i = 0; i < sbLst.Count; i++)
                        {
                            ret[0] = (sbLst[i].power > -1) ? ret[0] + sbLst[i].power : ret[0];
                            ret[1] = (sbLst[i].value > -1) ? ret[1] + sbLst[i].value : ret[1];
                        }
                    }
                }
            }

            return ret;
        }

        public List<string> CallStatusSkillExecCalc()
        {
            // Gathers the skills whose id equals the empty string once per argument. Since the
            // same id is passed twice, any such skill is collected and executed twice, with every
            // binding null.
            SkillsControl sc = new SkillsControl();
            sc.skill = this.GetSkillId("","");
            return sc.BattleSkillExecCalc(sc, null, null, null, null);
        }

        /// <summary>
        /// Internal subclass that SkillIntegrate uses to hold merged entries. It is initialised
        /// from a source skill through Set, has an empty setInfo, and has an execCalac that returns
        /// null, which the execution loops here skip as producing no strings.
        /// </summary>
        private class SkillBaseWork : SkillBase
        {
            public override void setInfo()
            {
            }

            public override List<string> execCalac()
            {
                return null;
            }

            public SkillBaseWork()
            {
            }

            public SkillBaseWork(SkillBase sb)
            {
                this.Set(sb);
            }
        }
    }
}
