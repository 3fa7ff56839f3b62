/*
 * Resolves one attack action in battle. SkillExecAttack computes the damage to each defender in
 * unitTo and the one counterattack that the first defender returns. It then applies HP loss,
 * deaths, revives, force and score, and builds the encoded presentation tags. For each defender it
 * runs the avoidance checks (block, parry, evade, fear) and a fixed chain of multipliers on
 * attack, and for index 0 the mirrored chain on counter. HP is settled inside that loop; after it
 * the counter is applied to the attacker once and division stats are recomputed. When
 * Gamedata.battleData.mode is true, action, unit, division and last-prayer tags are encoded into
 * the shared tags list. State passes through calc (unit pointers, score, barrier absorption,
 * isProtect) and the units' work fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Video;
using DataSet;
using TMPro;
using static DataSet.UserDataSet;
using BattleSystem;
using CoreSystem;
using Environment = CoreSystem.Environment;

namespace BattleSystem
{
    public partial class BattleExec : MonoBehaviour
    {
        #region 攻撃処理

        /// <summary>
        /// 戦闘計算を担当するメソッド
        /// </summary>
        /// <param name="divFrom">攻撃側の軍団データ</param>
        /// <param name="divTo">防御側の軍団データ</param>
        /// <param name="unitFrom">攻撃するユニットのデータ</param>
        /// <param name="unitTo">防衛するユニットのデータ</param>
        public List<string> SkillExecAttack(DivisionData divFrom, DivisionData divTo, UnitData unitFrom, List<UnitData> unitTo, bool J031)
        {
            // Real-time start mark for the duration logs. Near the end this variable is
            // overwritten with the elapsed time, so after that point it no longer holds a
            // timestamp.
            float timePassed = Time.realtimeSinceStartup;
            // calc.currentInitiative is one-based: the acting entry sits at currentInitiative - 1,
            // and a value of 0 would index -1 and throw. The entry supplies side and dIdx for the
            // designated target, gIdx and uIdx for the counter's target slot, and unit for the
            // provoke log.
            var initiative = calc.initiativeList[ calc.currentInitiative - 1 ];

            // Header of the per-action debug trace; every CDebug.Logx call in this method writes
            // to the BTL channel, except the recovery log, which uses SKILL.
            CDebug.Logx( CDEnum.BTL, "<color=red><b>★★★ 攻撃行動(Y001) ★★★</b></color>" );
            CDebug.Logx( CDEnum.BTL, "攻撃者：" + unitFrom.unique );
            // unitTo[0] is read here before any check, so the method needs at least one defender;
            // an empty list throws at this point. Index 0 has a special role throughout: only it
            // can counterattack, and only its panels drive the force changes, the counter's tag
            // and the defender script after the loop.
            CDebug.Logx( CDEnum.BTL, "反撃者：" + unitTo[ 0 ].unique + "　防御者：" + string.Join( "/", unitTo.ConvertAll<string>( a => a.unique ).ToArray() ) );
            CDebug.Logx( CDEnum.BTL, "[運命パネル] 運命改変[<color=#AA0000>攻撃側：" + unitFrom.unique + "</color>]：" + unitFrom.work.FlgC002 );
            CDebug.Logx( CDEnum.BTL, "[運命パネル] 運命改変[<color=#008800>反撃側：" + unitTo[ 0 ].unique + "</color>]：" + unitTo[ 0 ].work.FlgC002 + "　[範囲防御]：" + string.Join( "/", unitTo.ConvertAll<bool>( a => a.work.FlgC002 ).ToArray() ) );
            CDebug.Logx( CDEnum.BTL, "[運命パネル] 運命の輪[<color=#AA0000>攻撃側：" + unitFrom.unique + "</color>]：" + unitFrom.work.FlgC003 );
            CDebug.Logx( CDEnum.BTL, "[運命パネル] 運命の輪[<color=#008800>反撃側：" + unitTo[ 0 ].unique + "</color>]：" + unitTo[ 0 ].work.FlgC003 + "　[範囲防御]：" + string.Join( "/", unitTo.ConvertAll<bool>( a => a.work.FlgC003 ).ToArray() ) );
            // CalcI020 must hold at least two entries; only its first two are logged.
            CDebug.Logx( CDEnum.BTL, $"[全力攻撃] {unitFrom.unique} : {unitFrom.work.CalcI020[ 0 ]} / {unitFrom.work.CalcI020[ 1 ]}" );

            // ----------
            // <計算：開始>
            // ----------

            #region 戦闘計算 ＆ 戦闘演出

            // 指定ターゲット位置
            int currentTarget = initiative.side == 0 ? calc.Player2EnemyTargetList[ initiative.dIdx ] : calc.Enemy2PlayerTargetList[ initiative.dIdx ];

            // 演出タグリスト
            tags.Clear();

            // 撃破数
            int defeatCount = 0;

            // 終の奇跡 発動リスト格納用
            var eventLastPrayer = DataSetDef.SetInitialize<string>( 6, "" );

            // アシストユニットが死亡した勢力
            int deadAssistDominion = -1;
            // 両軍のアシストユニットが死亡
            bool bothAssistDead = false;

            // 次回防御対象変更
            if ( divTo.work.targetBackUp > -1 )
            {
                // 次回防御対象リストに追加予約
                unitTo.Add( divTo.unit[divTo.work.targetBackUp] );
                // 庇いフラグＯＮ
                calc.isProtect = true;
                
                // unitTo is the caller's list, so the unit at divTo.work.targetBackUp is appended
                // to the caller's own list. With one original target it becomes unitTo[1], and
                // calc.isProtect then marks the list as a target plus a cover pair rather than an
                // area hit. That flag exempts index 1 from the fear check and from pre-damage
                // ailments, and sets its protect flag in the loop.
                CDebug.Logx( CDEnum.BTL, "庇われる者：" + unitTo[ 1 ].unique );
            }
            else
            {
                // calc.isProtect is shared state read throughout this method, including the tag
                // section, so it is reset on every call. A stale true from the previous action
                // would treat index 1 as a cover unit.
                calc.isProtect = false;
            }

            /*------------------------*/
            //* ◆演出タグ用：VSパネル表示 */
            // -----------------------/

            if ( view.viewVersus )
            {
                // The VS panel tag is built only when view.viewVersus is set. It is the first tag
                // added after tags.Clear(), so it precedes every action tag in the returned list.
                var tag = new VersusPanelCode();
                tag.side       = initiative.side;

                // isCutin is copied onto this tag, and later onto the action, unit-update and
                // division-update tags, so all tags of one action agree on the cut-in state.
                if ( isCutin ) tag.cutin = true;   
                
                // 攻撃側
                var info = new VersusPanelCode.VsUnitInfo();
                {
                    info.job      = unitFrom.job;
                    // hp is encoded as [current HP, battle max HP] and status as [POW, DEF, SPD,
                    // WIS]. The counterattacker block below uses the same orders, as do the
                    // UnitUpdateCode tags later on.
                    info.hp       = new List<int> { unitFrom.HP, unitFrom.MAXHPBATTLE };
                    info.status   = new List<int> { unitFrom.POW, unitFrom.DEF, unitFrom.SPD, unitFrom.WIS };
                    info.unique   = unitFrom.unique;
                }
                var info2 = new VersusPanelCode.VsUnitInfo();
                {
                    info2.job      = unitTo[ 0 ].job;
                    info2.hp       = new List<int> { unitTo[ 0 ].HP, unitTo[ 0 ].MAXHPBATTLE };
                    info2.status   = new List<int> { unitTo[ 0 ].POW, unitTo[ 0 ].DEF, unitTo[ 0 ].SPD, unitTo[ 0 ].WIS };
                    info2.unique   = unitTo[ 0 ].unique;
                }

                // Units are ordered by side rather than by role: the attacker goes first only when
                // initiative.side equals the PLAYER value, otherwise the defender's info goes
                // first.
                if ( tag.side == ( int )ExecEnum.BTL_UNITCARD.PLAYER )
                {
                    tag.units.Add( info );
                    tag.units.Add( info2 );
                }
                else
                {
                    tag.units.Add( info2 );
                    tag.units.Add( info );
                }

                tags.Add( tag.Encode() );
            }
            
            /*------------------------*/
            //* ◆演出タグ用：VSパネル表示 */
            /*---------------------= -*/

            // 攻撃側タグ作成

            var action = new ActionCode();
            // defAction is indexed in parallel with unitTo, so the cover unit appended above has
            // its own entry. Every per-defender decision is written into its entry.
            var defAction = DataSetDef.SetInitialize<ActionCode>( unitTo.Count );

            // Defenders' self-destruct damage per in-division location. Location indexes this
            // list, matching the six slots per division used in the num = division * 6 + location
            // formulas. After the loop the entries are summed into counter.
            var resultValue = new List<DOUBLE> { 0, 0, 0, 0, 0, 0 };
            // attack is recomputed on every pass and explosionAtt is reset on every pass. counter
            // is computed only in the i == 0 counter block. healing grows with +=, but it is
            // subtracted from counter only at i == 0, so only the first defender's vampiric heal
            // reduces the counter.
            DOUBLE explosionAtt = 0f, healing = 0f, counterHealing = 0f, attack = 0f, counter = 0f;
            // Receive the values returned by SubHP/Sub1HP for the defender and the attacker. Each
            // is added into calc.barrierAbsorption at its division's index.
            int division1Use = 0, division2Use = 0;
            // Three deltas from BTL_ForceUp: [0] is added to divFrom.force, [1] is added to
            // divTo.force and [2] is subtracted from divTo.force. Each is gated by evade panels
            // after the loop.
            var divForceChangeVar = new List<int> { 0, 0, 0 };
            // parry records a defender parry (J011) and disables the attacker's J020 step on the
            // counter. counterParry records the attacker's parry against the counter and disables
            // the defenders' J020 step on attack. Neither flag is reset inside the loop.
            bool counterParry = false, parry = false;
            // Both flags are set only inside the counter block. J029Parry is set when the attacker
            // has CalcI024 and skips the defenders' J041 check. I030Parry is set when unitTo[0]
            // has CalcI024; it skips the attacker's J041 check and routes the attacker's HP loss
            // through Sub1HP.
            bool J029Parry = false, I030Parry = false;

            // 計算用ユニットデータ格納
            calc.attUnit = unitFrom;
            // The calc unit and division pointers are assigned before the first calc helper call.
            // calc.defUnit is reassigned to the current defender on every loop pass.
            calc.attDivDat = divFrom;
            calc.defDivDat = divTo;
            
            CDebug.Logx( CDEnum.BTL, "＊＊＊攻撃側タグデータ【" + unitFrom.unique + "】" );

            // The attacker's tag is typed PLAYER and every defender tag ENEMY, whichever side is
            // acting. The real side is carried by locate, which uses DOMINIONS.
            action.type = ( int )ExecEnum.BTL_UNITCARD.PLAYER;
            action.division = calc.BTL_Position( unitFrom );
            // num is the screen slot: battle-division index times six plus location, e.g. division
            // 2, location 3 gives 15. Defender tags use the same formula, and the target list, the
            // unit-update lookups and the division tags compare against these values.
            action.num = action.division * 6 + unitFrom.location;
            // locate uses the dominion in place of the battle-division index, e.g. dominion 1,
            // location 3 gives 9.
            action.locate = divFrom.DOMINIONS * 6 + unitFrom.location;
            action.image = unitFrom.unitDatas.image1[ 0 ];
            
            CDebug.Logx( CDEnum.BTL, "＠　攻撃側師団勢力：" + divFrom.DOMINIONS + "(" + unitFrom.DOMINIONS + ")　戦闘師団番号：" + action.division + "　師団内位置：" + unitFrom.location + "　相対位置：" + action.locate );

            // Per-action reset calls for J021/J022 and the last-prayer recoveries, made before the
            // loop. The death handling below runs the J021/J022 calculations and adds into
            // work.LastRecoverys with +=.
            divFrom.ClearJ021J022();
            divTo.ClearJ021J022();
            // priestExitLog records that the attacker's J041 fired and addLastPrayerLog that a
            // defender's did. They gate LastPrayerExec, the lastPrayer fields of the unit tags and
            // the building of LastPrayerCode tags.
            bool priestExitLog = false, addLastPrayerLog = false;
            divFrom.LastPrayerrRecoverysInit();
            divTo.LastPrayerrRecoverysInit();
            // Set when a non-cover defender passes BTL_CheckFearEyes against the attacker. It
            // later zeroes the attack on every defender and sets the attacker's mode to Fear.
            bool fearAtt = false;

            //---------------------------------------
            // I010：側面攻撃：恐怖の瞳チェック
            //---------------------------------------
            for ( int i = 0 ; i < unitTo.Count ; i++ )
            {
                // 庇いユニットは除く
                if ( calc.isProtect && i == 1 )
                {
                    // With a cover pair, index 1 is skipped, so only the original target can
                    // produce fear.
                    continue;
                }

                CDebug.Logx( CDEnum.BTL, "恐怖の瞳チェック(反撃側 ⇒ 攻撃側)    From:" + unitTo[ i ].unique + "    To:" + unitFrom.unique );
                if ( unitFrom.BTL_CheckFearEyes( unitTo[ i ] ) )
                {
                    CDebug.Logx( CDEnum.BTL, "【反撃】：恐怖の瞳成功" );

                    // The loop stops at the first success, so J040 appears on that defender's tag
                    // only, while fearAtt affects all defenders.
                    fearAtt = true;

                    // J040：恐怖の瞳
                    defAction[ i ].panels.def.Add( "J040" );

                    break;
                }
            }

            CDebug.Logx( CDEnum.BTL, "unitTo.Count=" + unitTo.Count + " 防御者リスト：" + string.Join( "/", unitTo.ConvertAll<string>( a => a.unique ).ToArray() ) );

            // Main per-defender loop. Each pass fills defAction[i] and computes attack for
            // defender i through a fixed chain of checks and multipliers; at i == 0 it also
            // computes counter. HP is subtracted inside the pass, so later defenders see earlier
            // deaths and legion recalculations already applied.
            for ( int i = 0 ; i < unitTo.Count ; i++ )
            {
                // 防御側（反撃側） == > 攻撃側チェック

                calc.defUnit = unitTo[ i ];
                
                defAction[ i ].type = ( int )ExecEnum.BTL_UNITCARD.ENEMY;
                defAction[ i ].division = calc.BTL_Position( unitTo[ i ] );
                // Same slot formula as the attacker's num; after the loop the attack tag's target
                // list is filled from these values.
                defAction[ i ].num = defAction[ i ].division * 6 + unitTo[ i ].location;
                defAction[ i ].locate = divTo.DOMINIONS * 6 + unitTo[ i ].location;
                defAction[ i ].image = unitTo[ i ].unitDatas.image1[ 0 ];
                
                CDebug.Logx( CDEnum.BTL, "＊＊＊[" + i + "]★防御側タグデータ★【" + unitTo[ i ].unique + "/" + defAction[ i ].num + "】" );
                CDebug.Logx( CDEnum.BTL, "＃　防御側師団勢力：" + divTo.DOMINIONS + "(" + unitTo[ i ].DOMINIONS + ")　戦闘師団番号：" + defAction[ i ].division + "　師団内位置：" + unitTo[ i ].location + "　相対位置：" + defAction[ i ].locate );


                // -------------------
                // 攻撃側
                // -------------------

                //---------------------------------------
                // I013：猪突兆戦：確率追撃チェック
                //---------------------------------------

                
                CDebug.Logx( CDEnum.BTL, "[運命パネル] " + unitFrom.unique +" 攻撃回数：" + calc.attackCount + " 確率追撃チェック：" + unitFrom.skills.skills.CheckI013() );
                // The I013 panel carries the attack count, e.g. "I013;3" on a third attack. It is
                // considered only when calc.attackCount is above 1, and the FindIndex guard keeps
                // one entry per count even when several defenders are processed.
                if ( unitFrom.skills.skills.CheckI013() && calc.attackCount > 1 /* ↓複数回追撃はしない*/ && action.panels.att.FindIndex( a => a == ( "I013;" + calc.attackCount ) ) == -1 )
                {
                    action.panels.att.Add( "I013;" + calc.attackCount );
                }

                //--------------------------
                // I027：暴走：暴走攻撃チェック
                //--------------------------

                unitFrom.BTL_CriticalDamageUp( unitTo[ i ] );
                // BTL_CriticalDamageUp is called against this defender before the block and parry
                // checks, which read the attacker's CalcI029 and criticalDamageUP values.
                CDebug.Logx( CDEnum.BTL, "【暴走】：暴走攻撃チェック    From:" + unitFrom.unique + "    To:" + unitTo[ i ].unique );
                CDebug.Logx( CDEnum.BTL, $"{unitFrom.unique}.暴走攻撃値：{unitFrom.work.CalcI029[ 0 ]} 友軍攻撃結果：{unitFrom.work.CalcI029_2[ 0 ]}/{unitFrom.work.friendly}" );
                // A positive CalcI029[0] adds the I029 panel once per action; the same value is
                // also passed to the block and parry checks below.
                if ( unitFrom.work.CalcI029[ 0 ] > 0 )
                {
                    CDebug.Logx( CDEnum.BTL, "【暴走】：暴走攻撃あり" );

                    // ★攻撃側タグ追加　Panels(I029：暴走)
                    if ( action.panels.att.FindIndex( a => a == "I029") == -1 )
                    {
                        action.panels.att.Add( "I029" );
                    }
                }

                //---------------------------------
                // J012：ブロック：ブロックチェック
                //---------------------------------

                CDebug.Logx( CDEnum.BTL, "ブロックチェック(防御側)    From:" + unitFrom.unique + "    To:" + unitTo[ i ].unique );
                // The block check receives the attacker's active I027 count and CalcI029[0]. On
                // success J012 is added and IsBlock is set, which later quarters the attack and
                // suppresses vampiric healing and post-damage ailments for this defender.
                if ( unitTo[ i ].BTL_CheckBlock(  unitFrom.skills.skills.GetSkillIdActiveCount( "I027" ),  unitFrom.work.CalcI029[ 0 ] ) )
                {
                    CDebug.Logx( CDEnum.BTL, "ブロック成功" );

                    // 防御側：ブロック成功
                    defAction[ i ].panels.def.Add( "J012" );
                    unitTo[ i ].work.IsBlock = true;
                }

                //---------------------------------
                // J011：パリング：パリングチェック
                //---------------------------------

                CDebug.Logx( CDEnum.BTL, "パリングチェック(防御側)    From:" + unitFrom.unique + "    To:" + unitTo[ i ].unique );
                // A parry is possible only when the attacker has no active I016 and
                // criticalDamageUP is 0. A parry skips the tokkou step and later zeroes attack for
                // this defender.
                if (  unitFrom.skills.skills.GetSkillIdActiveCount( "I016" ) == 0 && unitTo[ i ].BTL_CheckParrying(  unitFrom.work.CalcI022[ 0 ],  unitFrom.work.CalcI029[ 0 ] ) && unitFrom.work.criticalDamageUP == 0 )
                {
                    CDebug.Logx( CDEnum.BTL, "パリング成功" );

                    // 防御側：パリング成功
                    defAction[ i ].panels.def.Add( "J011" );
                    parry = true;
                }

                //---------------------------------
                // J013：ディフレクション：イベイドチェック
                //---------------------------------

                // 成功率はイベイド能力

                CDebug.Logx( CDEnum.BTL, "イベイドチェック(防御側)    From:" + unitFrom.unique + "    To:" + unitTo[ i ].unique );
                // Evade overrides parry: the J011 added just above is removed when J013 is added,
                // so a defender does not show both.
                if ( unitTo[ i ].BTL_CheckEvade( divTo,  unitFrom, 0 ) )
                {
                    CDebug.Logx( CDEnum.BTL, "イベイド成功" );

                    // 防御側：イベイド成功
                    defAction[ i ].panels.def.Add( "J013" );
                    // パリング失敗
                    defAction[ i ].panels.def.Remove( "J011" );
                }

                // May add panels to both the attacker's att list and this defender's def list,
                // since both lists are passed by ref.
                unitTo[ i ].BTL_CheckI016I018( unitFrom, ref action.panels.att, ref defAction[ i ].panels.def );
                
                //---------------------------------
                // J032：スタンドスタンス：反撃時行動阻害スキル
                //---------------------------------

                if ( unitTo[ i ].work.CalcJ032[ 0 ] > 0 /* ユニットがスタンドスタンスを持ってる */ && unitFrom.work.CalcI016[ 0 ] > 0 )
                {
                    // J032 is added when the defender has CalcJ032 and the attacker has CalcI016;
                    // in this method only the panel is set.
                    defAction[ i ].panels.def.Add( "J032" );
                }

                bool prog = false;

                // prog marks the cover unit (i > 0 while isProtect) so that it is exempt from
                // pre-damage ailments.
                if ( i > 0 && calc.isProtect )
                {
                    prog = true;
                }

                // Pre-damage ailments apply only when this defender has neither J012 nor J013 and
                // is not the cover unit. The returned value replaces defAction[i].ailment.
                if ( defAction[ i ].panels.def.FindIndex( a => a == "J012" || a == "J013" ) == -1 && !prog )
                {
                    // アタッチ扱い

                    CDebug.Logx( CDEnum.BTL, $"[{i}]ダメージ前状態異常(攻撃⇨防御 ※ブロックイベイドで無効化)" );
                    CDebug.Logx( CDEnum.BTL, "J012（ブロック）なし　　J013（イベイド）なし　　庇うなし" );

                    defAction[ i ].ailment = calc.SetAilmentBefore( defAction[ i ].ailment, ( int )StageAbility.PROGRAM.AILMENT_PLAYER,  unitFrom,  unitTo[ i ],  divTo, i, ref action.panels.att, ref defAction[ i ].panels.def ); // 攻撃側から
                }

                CDebug.Logx( CDEnum.BTL, $"defAction    {string.Join( ", ", defAction.Select( ( value, index ) => $"[{index}]{value}" ).ToArray() )}" );

                // Base attack damage for this defender. Every step below transforms this value in
                // place, so a new modifier must be placed deliberately within this chain.
                attack = unitFrom.BTL_GetAttackDamage( divTo,  unitTo[ i ] );
                
                CDebug.Logx( CDEnum.BTL, "(全力攻撃込み) 攻撃ダメージ    attack = " + attack );

                // 運命改変・総力戦の処理
                attack = calc.HarmagedonTurbulence( divFrom, divTo, unitTo[ i ], unitFrom, attack, "攻撃" );

                // HarmagedonTurbulence has just replaced attack. The P101 and P100 checks below
                // only add panels and leave attack unchanged, as the log after them shows.
                CDebug.Logx( CDEnum.BTL, "　<P10X> パネル設定　->　攻撃側[" + unitFrom.unique + "]　受動側[" + unitTo[ i ].unique + "]" );

                // 聖戦の導を持っていたら
                if ( divFrom.GetActiveSkills( "P101" ) > 0 )
                {
                    // 付与状態異常を付与したユニットがいない場合
                    if ( action.panels.att.FindIndex( a => a == "P101" ) == -1 )
                    {
                        // 聖戦の導状態異常を付与
                        action.panels.att.Add( "P101" );
                        // P101 is added to the attacker's panels at most once per action when the
                        // attacking division has it active.
                        CDebug.Logx( CDEnum.BTL, "　<P10X> 攻撃側【P100 聖戦の導】 追加" );
                    }
                }

                // 凍傷気流を持っていたら
                if ( divFrom.GetActiveSkills( "P100" ) > 0 )
                {
                    // 付与状態異常を付与したユニットがいない場合
                    if ( action.panels.att.FindIndex( a => a == "P100" ) == -1 )
                    {
                        // 凍傷気流状態異常を付与
                        action.panels.att.Add( "P100" );
                        // P100 follows the same once-per-action rule as P101.
                        CDebug.Logx( CDEnum.BTL, "　<P10X> 攻撃側【P101 凍傷気流】 追加" );
                    }
                }

                CDebug.Logx( CDEnum.BTL, "(聖戦の導 ＆ 凍傷気流) 攻撃ダメージ    attack = " + attack );

                // Policy and alignment factors are multiplied in, with the attacking division as
                // the first argument, e.g. attack 200 with factors 1.1 and 1.2 becomes 264.
                attack *= GetPolicyDamageMagnitude( divFrom.policy,  divTo.policy );

                CDebug.Logx( CDEnum.BTL, "方針ダメージボーナス加算後    attack = " + attack );

                attack *= GetAlignmentDamageMagnitude( divFrom.alignment,  divTo.alignment );

                CDebug.Logx( CDEnum.BTL, "性格ダメージボーナス加算後    attack = " + attack );

                // The critical step comes after the division factors. When criticalDamageUP is
                // set, V001 is inserted at the front of the defender's panels and I017 goes to
                // env; V001 is removed again if the hit is parried, evaded or ends at 0.
                attack = unitFrom.BTL_GetCriticalDamage( attack );

                CDebug.Logx( CDEnum.BTL, "クリティカルダメージ加算後    attack = " + attack );

                // クリポ演出用
                if ( unitFrom.work.criticalDamageUP > 0 )
                {
                    defAction[ i ].panels.def.Insert( 0, "V001" );

                    if ( unitFrom.work.CalcI017[ 0 ] > 0 )
                    {
                        defAction[ i ].panels.env.Add( "I017" );
                    }
                }

                // パリング・イベイド時は特攻計算しない
                if ( defAction[ i ].panels.def.FindIndex( a => a == "J011" || a == "J013" ) == -1 )
                {
                    // Tokkou is skipped on parry or evade because attack is zeroed for those later
                    // anyway. When it runs, it may add env and def panels for this defender.
                    attack = unitFrom.BTL_GetTokkouDamage( divFrom, unitTo[ i ],  attack, ref defAction[ i ].panels.env, ref defAction[ i ].panels.def );
                }

                CDebug.Logx( CDEnum.BTL, "攻撃側特攻計算後    attack = " + attack );

                //---------------------------------------
                // I004：全力攻撃
                //---------------------------------------

                attack = unitFrom.BTL_GetZenryokuDamage( attack,  unitTo[ i ].work.CalcJ037, ref action.panels.att );

                // BTL_GetZenryokuDamage receives this defender's CalcJ037 and may add attacker
                // panels.
                CDebug.Logx( CDEnum.BTL, "全力攻撃計算後    attack = " + attack );

                //---------------------------------------
                // I015：連撃：確率多段攻撃
                //---------------------------------------

                attack = unitFrom.BTL_GetMultiAttack( attack, ref action.panels.att );

                // Multi-attack step; the result replaces attack and may add attacker panels.
                CDebug.Logx( CDEnum.BTL, "多段攻撃後    attack = " + attack );

                //---------------------------------------
                // J029：無形体躯
                //---------------------------------------

                CDebug.Logx( CDEnum.BTL, "unitTo[i].work.CalcJ029[0](無形体躯) = " + unitTo[ i ].work.CalcJ029[ 0 ] + "    unitFrom.work.CalcI023[0](心核穿ち) = " + unitFrom.work.CalcI023[ 0 ] + "    unitFrom.work.CalcJ029[0](無形体躯) = " + unitFrom.work.CalcJ029[ 0 ] );
                // J029 reduction percent. If the attacker has CalcI023, the defender's CalcJ029 is
                // lowered by ExtraConstants.I023_J029SUB and clamped at 0, giving max(0, CalcJ029
                // - that constant); otherwise CalcJ029 is used unchanged.
                int J029 =  unitFrom.work.CalcI023[ 0 ] > 0 ? Math.Max( 0, unitTo[ i ].work.CalcJ029[ 0 ] - ExtraConstants.I023_J029SUB ) : unitTo[ i ].work.CalcJ029[ 0 ];

                if ( J029 > 0 )
                {
                    CDebug.Logx( CDEnum.BTL, "I023(心核穿ち)なしでJ029(無形体躯)あり　|| I023(心核穿ち)ありでJ029(無形体躯) > 25" );

                    // Percent reduction, e.g. attack 500 with J029 = 20 becomes 500 - 100 = 400.
                    attack -= attack * (double)J029 / 100d;

                    CDebug.Logx( CDEnum.BTL, "attack -= attack * wkJ029(" + J029 + ") / 100d    = " + attack );
                    defAction[ i ].panels.def.Add( "J029" );

                    CDebug.Logx( CDEnum.BTL, "無形体躯処理：" + attack );
                }

                if ( unitFrom.work.CalcI023[ 0 ] > 0 )
                {
                    CDebug.Logx( CDEnum.BTL, "【心核穿ち】 " + ( attack + attack * (double)unitFrom.work.CalcI023[ 0 ] / 100d ) + " = " + attack + " + x " + unitFrom.work.CalcI023[ 0 ] + "÷ 100" );

                    // Percent increase, e.g. 400 with CalcI023 = 25 becomes 500.
                    attack += attack * (double) unitFrom.work.CalcI023[ 0 ] / 100d;

                    // The FindIndex guard keeps a single I023 panel per action when several
                    // defenders are hit.
                    if ( action.panels.att.FindIndex( a => a == "I023" ) == -1 )
                    {
                        action.panels.att.Add( "I023" );
                    }

                    CDebug.Logx( CDEnum.BTL, "心核穿ち：" + attack );
                }


                //---------------------------------------
                // I030：乾坤一擲
                //---------------------------------------

                // 特定条件による攻撃強化
                if ( unitFrom.skills.skills.CheckI030() )
                {
                    CDebug.Logx( CDEnum.BTL, "I030(乾坤一擲)による攻撃補正" );

                    // AddDamageI013I030 returns the new attack; the I030 panel is added once per
                    // action.
                    attack = unitFrom.skills.skills.AddDamageI013I030( attack );

                    // パネル
                    if ( action.panels.att.FindIndex( a => a == "I030" ) == -1 )
                    {
                        action.panels.att.Add( "I030" );
                    }

                    CDebug.Logx( CDEnum.BTL, "乾坤一擲：" + attack );
                }

                //---------------------------------------
                // I031：疾風迅雷
                //---------------------------------------

                // 特定条件による攻撃強化
                if ( unitFrom.skills.skills.CheckI031() )
                {
                    CDebug.Logx( CDEnum.BTL, "I031(疾風迅雷)による攻撃補正" );

                    DOUBLE wkI031 = 0f;
                    // J038 is calculated on the defender before its CalcJ038[0] is read on the
                    // next line, so that value reflects this defender at this point.
                    unitTo[ i ].skills.skills.BattleSkillExecCalc( "J038", divTo, null, unitTo[ i ], null );

                    // wkI031 is filled through ref. attack is replaced either way, but the I031
                    // panel is shown only when wkI031 exceeds 100.
                    attack = unitFrom.skills.skills.AddDamageI013I031( attack, unitTo[ i ].work.CalcJ038[ 0 ], ref wkI031 );

                    if ( wkI031 > 100 )
                    {
                        // パネル
                        if ( action.panels.att.FindIndex( a => a == "I031" ) == -1 )
                        {
                            action.panels.att.Add( "I031" );
                        }

                        CDebug.Logx( CDEnum.BTL, "疾風迅雷：" + attack );
                    }
                }

                //---------------------------------------
                // I025：無効喰い
                //---------------------------------------

                CDebug.Logx( CDEnum.BTL, "unitFrom.work.CalcI025[0](無効喰い) = " + unitFrom.work.CalcI025[ 0 ] );
                if ( unitFrom.work.CalcI025[ 0 ] > 0 )
                {
                    CDebug.Logx( CDEnum.BTL, "I025(無効喰い)によるダメージ増加" );

                    // Percent increase, e.g. attack 300 with CalcI025 = 50 becomes 450.
                    attack += attack * (double)unitFrom.work.CalcI025[ 0 ] / 100d;

                    CDebug.Logx( CDEnum.BTL, "attack += attack * unitFrom.work.CalcI025[0] / 100d    = " + attack );

                    // パネル
                    if ( action.panels.att.FindIndex( a => a == "I025" ) == -1 )
                    {
                        action.panels.att.Add( "I025" );
                    }

                    CDebug.Logx( CDEnum.BTL, "無効喰い：" + attack );
                }

                // I028：巨人狩り
                CDebug.Logx( CDEnum.BTL, $"{unitFrom.unique} I028(巨人狩り)[{unitFrom.work.CalcI028[ 0 ]}]" );
                if ( unitFrom.work.CalcI028[ 0 ] > 0 )
                {
                    // Percent increase. A positive CalcI028 also makes the body step below pass
                    // the GIANT body value instead of 0.
                    attack += attack * ( double )unitFrom.work.CalcI028[ 0 ] / 100d;

                    CDebug.Logx( CDEnum.BTL, "attack += attack * unitFrom.work.CalcI028[0] / 100d    = " + attack );

                    // パネル
                    if ( action.panels.att.FindIndex( a => a == "I028" ) == -1 )
                    {
                        action.panels.att.Add( "I028" );
                    }

                    CDebug.Logx( CDEnum.BTL, "巨人狩り：" + attack + "(" + unitFrom.work.CalcI028[ 0 ] + ")" );
                }

                // I026：偉才
                if ( unitFrom.skills.skills.GetSkillIdActiveCount( "I026" ) > 0 
                    && unitFrom.work.CalcI026[ 1 ] == 1 )
                {
                    // パネル
                    if ( action.panels.att.FindIndex( a => a == "I026" ) == -1 )
                    {
                        // I026 only adds a panel here, when it is active and CalcI026[1] equals 1;
                        // attack is unchanged.
                        action.panels.att.Add( "I026" );
                    }
                }

                // Body-difference step on the defender: the first argument is
                // StageAbility.MONSTERBODY.GIANT when the attacker has CalcI028, otherwise 0.
                attack = unitTo[ i ].BTL_GetDiffBody(  unitFrom.work.CalcI028[ 0 ] > 0 ? ( int )StageAbility.MONSTERBODY.GIANT : 0,  attack, ref defAction[ i ].panels.def ); // 0(なにもしない)  10(巨人型)

                CDebug.Logx( CDEnum.BTL, "体躯系ダメージ差分計算後    attack = " + attack );

                // ---------------------

                // 挑発行為チェック
                var didx = unitTo[ i ].DOMINIONS * 18;
                // calc.BTL_Player is searched when the defender's dominion is 0, otherwise
                // calc.BTL_Enemy; only the first three entries are checked.
                var unitarray = unitTo[ i ].DOMINIONS == 0 ? calc.BTL_Player : calc.BTL_Enemy;
                int divisionD = 0;

                for ( ; divisionD < 3 ; divisionD++ )
                {
                    // Finds this defender's division among the three battle entries by index. If
                    // no entry matches, divisionD ends at 3.
                    if ( unitTo[ i ].DIVISION.index == unitarray[ divisionD ].index )
                    {
                        break;
                    }
                }

                // Global slot: dominion * 18, plus division position * 6, plus location, e.g.
                // dominion 1, second division, location 4 gives 18 + 6 + 4 = 28. It is compared
                // with currentTarget from Player2EnemyTargetList or Enemy2PlayerTargetList.
                didx += divisionD * 6 + unitTo[ i ].location;

                CDebug.Logx( CDEnum.BTL, $"挑発行為チェック[{initiative.unit.unique}]：{calc.CheckP010( initiative )}" );

                CDebug.Logx( CDEnum.BTL, $"【挑発行為】[{divFrom.unique}]  {divFrom.GetActiveSkills( "P010" )} / 位置：{didx}  (師団位置={divisionD}  師団内位置={unitTo[ i ].location}) == ターゲット:{currentTarget}" );

                // The flag passed last is true only when the defender lacks active J030, is not
                // under P010 from the opposing side, and sits on the designated target slot. Both
                // panel lists may be changed through ref.
                attack = unitTo[ i ].BTL_ExclusiveDefense( attack , 
                    ref defAction[ i ].panels.def, 
                    ref action.panels.att,
                    // 専守防衛を持っていない、挑発行為を受けていない、指定ターゲットに当たっている
                         unitTo[ i ].skills.skills.GetSkillIdActiveCount( "J030" ) == 0
                         && !calc.CheckP010( unitTo[ i ], initiative.side != 0 ? 0 : 1, false )
                         && didx == currentTarget
                );

                CDebug.Logx( CDEnum.BTL, "専守防衛計算後    attack = " + attack + "  挑発有無：" + divFrom.TOTALP010[ 0 ] );

                CDebug.Logx( CDEnum.BTL, "unitFrom.work.CalcM053[0](加速進化) = " + unitFrom.work.CalcM053[ 0 ] );
                if ( unitFrom.work.CalcM053[ 0 ] > 0 )
                {
                    CDebug.Logx( CDEnum.BTL, "attack = attack * ( ( DOUBLE )unitFrom.work.CalcM053[0] * calc.GetRoundCount() / 100d + 1d )" );
                    CDebug.Logx( CDEnum.BTL, $"attack = {attack} * ( {( DOUBLE )unitFrom.work.CalcM053[ 0 ]} * 経過ラウンド数({calc.GetRoundCount()}) / 100d + 1d )" );

                    // Factor = CalcM053 * rounds / 100 + 1, e.g. 10 over 3 rounds gives 1.3, so
                    // attack 200 becomes 260.
                    attack *= ( ( DOUBLE )unitFrom.work.CalcM053[ 0 ] * calc.GetRoundCount() / 100d + 1d );

                    CDebug.Logx( CDEnum.BTL, "加速進化計算後    attack = " + attack );
                }
                
                // タゲ固定
                if ( unitFrom.work.FlgC002 )
                {
                    // パネル
                    if ( action.panels.att.FindIndex( a => a == "C002" ) == -1 )
                    {
                        // C002 and C003 mirror the attacker's FlgC002/FlgC003 logged at the start;
                        // they only add panels.
                        action.panels.att.Add( "C002" );
                    }
                }
                
                if ( unitFrom.work.FlgC003 )
                {
                    // パネル
                    if ( action.panels.att.FindIndex( a => a == "C003" ) == -1 )
                    {
                        action.panels.att.Add( "C003" );
                    }
                }

                // Job-compatibility step; may add env panels for this defender.
                attack = unitFrom.BTL_JobCorrect( unitTo[ i ],  attack, ref defAction[ i ].panels.env );
                
                CDebug.Logx( CDEnum.BTL, "職相性補正：" + attack );

                // -------------------
                // 連携 I032：[連携ダメージボーナス] パネルを表示する、連携数を加算する
                // -------------------
                CDebug.Logx( CDEnum.BTL, $"<連携 I032> [{divTo.work.targetBackUp}/{unitTo[ i ].location}] 連携攻撃 {unitFrom.unique} [{unitFrom.work.CalcI032[ 0 ]}] => {unitTo[ i ].unique}  ダメージリンク： {unitTo[ i ].work.DamageLinks} / {unitTo[ i ].work.LinkCount} 回" );

                // The I032 bonus applies when the defender is not the targetBackUp slot, the
                // attacker has CalcI032, and the defender already has DamageLinks. DamageLinks
                // accumulates each final damage in this method. E.g. 400 with CalcI032 = 20 gives
                // 480; LinkAttack marks the defender for the panel step after final damage.
                if ( divTo.work.targetBackUp != unitTo[ i ].location 
                    && unitFrom.work.CalcI032[ 0 ] > 0
                    && unitTo[ i ].work.DamageLinks > 0
                    )
                {
                    CDebug.Logx( CDEnum.BTL, $"　＝＞ <連携 I032> [{unitTo[ i ].unique}の連携攻撃！　連携ダメージ補正計算：{attack} * ( 100 + {unitFrom.work.CalcI032[ 0 ]} ) / 100d" );

                    attack *= ( 100 + unitFrom.work.CalcI032[ 0 ] ) / 100d;

                    unitTo[ i ].work.LinkAttack = true;

                    CDebug.Logx( CDEnum.BTL, $"　＝＞ <連携 I032> 今回の連携ダメージ：{attack}" );
                }
                                
                // -------------------
                // 反撃行動
                // -------------------

                CDebug.Logx( CDEnum.BTL, "反撃行動：" + unitTo[ i ].unique );

                // 反撃は先頭のみ
                if ( i == 0 && calc.CheckCounter() && !unitFrom.work.friendly )
                {
                    // Only index 0 counterattacks, and only when calc.CheckCounter() allows it and
                    // the attacker is not in friendly-fire state. I012 shows on the
                    // counterattacker unless the attacking division has J002 active.
                    if ( unitTo[ i ].skills.skills.GetSkillIdActiveCount( "I012" ) > 0 && divFrom.GetActiveSkills( "J002" ) == 0 /* 後出し無効 */ )
                    {
                        defAction[ i ].panels.att.Add( "I012" );
                    }

                    if ( unitTo[ i ].work.FlgC002 )
                    {
                        // The counterattacker's C002 and C003 go on its def list, while the
                        // attacker's went on att.
                        defAction[ i ].panels.def.Add( "C002" );
                    }

                    if ( unitTo[ i ].work.FlgC003 )
                    {
                        defAction[ i ].panels.def.Add( "C003" );
                    }

                    if ( unitFrom.work.CalcI024[ 0 ] > 0 )
                    {
                        J029Parry = true;
                    }

                    if ( unitTo[ i ].work.CalcI024[ 0 ] > 0 )
                    {
                        I030Parry = true;
                    }

                    CDebug.Logx( CDEnum.BTL, "#### 反撃計算[" + unitTo[ i ].unique + "] ####" );

                    // Reached only when i == 0, so counter is computed once per call. Later passes
                    // read it but do not recompute it.
                    counter = 0;

                    // The counter targets the acting unit's slot gIdx * 6 + uIdx from the
                    // initiative entry. The particle comes from the attacker's effects and the
                    // sound from the counterattacker's.
                    defAction[ i ].target.Add( initiative.gIdx * 6 + initiative.uIdx );
                    defAction[ i ].particle = unitFrom.unitDatas.effects[ 0 ];
                    defAction[ i ].sound = unitTo[ i ].unitDatas.effects[ 1 ];

                    //------------------------------
                    // ブロック（防御側限定）
                    //------------------------------

                    unitTo[ i ].BTL_CriticalDamageUp( unitFrom );

                    // Roles swap for the counter: the attacker runs block, parry and evade against
                    // the counterattacker, and the results go into action.panels.def.
                    CDebug.Logx( CDEnum.BTL, "ブロックチェック(攻撃側)    From:" + unitTo[ i ].unique + "    To:" + unitFrom.unique );
                    // The block check passes 0 in place of CalcI029. On success
                    // unitFrom.work.IsBlock is set and counter is later quartered.
                    if ( unitFrom.BTL_CheckBlock( unitTo[ i ].skills.skills.GetSkillIdActiveCount( "I027" ) ,0 ) )
                    {
                        CDebug.Logx( CDEnum.BTL, "【反撃】：ブロック成功" );

                        action.panels.def.Add( "J012" );
                        unitFrom.work.IsBlock = true;
                    }

                    //------------------------------
                    // パリング（防御側限定）
                    //------------------------------

                    CDebug.Logx( CDEnum.BTL, "パリングチェック(攻撃側)    From:" + unitTo[ i ].unique + "    To:" + unitFrom.unique );
                    // The attacker parries only when the counterattacker has no critical boost;
                    // counterParry then disables the defenders' J020 step.
                    if ( unitFrom.BTL_CheckParrying( 0, 0 ) && unitTo[ i ].work.criticalDamageUP == 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, "【反撃】：パリング成功" );

                        action.panels.def.Add( "J011" );
                        counterParry = true;
                    }

                    //---------------------------------
                    // J013：ディフレクション：イベイドチェック
                    //---------------------------------

                    // 成功率はイベイド能力

                    CDebug.Logx( CDEnum.BTL, "イベイドチェック(攻撃側)    From:" + unitTo[ i ].unique + "    To:" + unitFrom.unique );
                    // Counter-side evade; J013 removes J011 just as on the defender side.
                    if ( unitFrom.BTL_CheckCounterEvade( divFrom,  unitTo[ i ], 0 ) )
                    {
                        CDebug.Logx( CDEnum.BTL, "【反撃】：イベイド成功" );

                        action.panels.def.Add( "J013" );
                        action.panels.def.Remove( "J011" );
                    }

                    CDebug.Logx( CDEnum.BTL, "恐怖の瞳チェック(攻撃側 ⇒ 防御側)    From:" + unitFrom.unique + "    To:" + unitTo[ i ].unique );
                    // Fear on the counterattacker adds J040 to the attacker's def panels. After
                    // the loop this zeroes counter, and in the loop it sets each defender's mode
                    // to Fear.
                    if ( unitTo[ i ].BTL_CheckFearEyes( unitFrom ) )
                    {
                        CDebug.Logx( CDEnum.BTL, "恐怖の瞳成功" );

                        action.panels.def.Add( "J040" );
                    }

                    // Pre-damage ailments from the counterattacker onto the attacker, skipped on
                    // block or evade; the result replaces action.ailment.
                    if ( action.panels.def.FindIndex( a => a == "J012" || a == "J013" ) == -1 )
                    {
                        // アタッチ扱い
                        action.ailment = calc.SetAilmentBefore( action.ailment, ( int )StageAbility.PROGRAM.AILMENT_ENEMY, unitTo[ i ], unitFrom, divFrom, i, ref defAction[ i ].panels.att, ref defAction[ i ].panels.def );
                    }

                    //------------------------------
                    // 反撃ダメージ
                    //------------------------------
                    counter = unitFrom.BTL_GetAttackDamageCounter( divFrom,  unitTo[ i ] );

                    // The counter base is obtained from the attacker's own method, with the
                    // counterattacker as the argument. The chain below mirrors the attack chain
                    // with the roles swapped.
                    CDebug.Logx( CDEnum.BTL, "反撃ダメージ：" + counter );

                    // 運命改変・総力戦の処理
                    counter = calc.HarmagedonTurbulence( divTo, divFrom, unitFrom, unitTo[ i ], counter, "反撃" );

                    // Same once-per-action P100/P101 panel rule as on the attack side, now keyed
                    // on the defending division and written to the counterattacker's att list.
                    CDebug.Logx( CDEnum.BTL, "　<P10X> パネル設定　->　反撃側[ " + unitTo[ i ].unique + " ]　受動側[ " + unitFrom.unique + "]" );
                    // 凍傷気流を持っていたら
                    if ( divTo.GetActiveSkills( "P100" ) > 0 )
                    {
                        // 付与状態異常を付与したユニットがいない場合
                        if ( defAction[ i ].panels.att.FindIndex( a => a == "P100" ) == -1 )
                        {
                            // 凍傷気流状態異常を付与
                            defAction[ i ].panels.att.Add( "P100" );
                            CDebug.Logx( CDEnum.BTL, "　<P10X> 防御側【P101 凍傷気流】 追加" );
                        }
                    }

                    // 聖戦の導を持っていたら
                    if ( divTo.GetActiveSkills( "P101" ) > 0 )
                    {
                        // 付与状態異常を付与したユニットがいない場合
                        if ( defAction[ i ].panels.att.FindIndex( a => a == "P101" ) == -1 )
                        {
                            // 聖戦の導状態異常を付与
                            defAction[ i ].panels.att.Add( "P101" );
                            CDebug.Logx( CDEnum.BTL, "　<P10X> 防御側【P100 聖戦の導】 追加" );
                        }
                    }

                    CDebug.Logx( CDEnum.BTL, "(聖戦の導 ＆ 凍傷気流) 反撃ダメージ    counter = " + counter );

                    // For the counter the defending division is the first argument, since it is
                    // now the side dealing damage.
                    counter *= GetPolicyDamageMagnitude( divTo.policy,  divFrom.policy );

                    counter *= GetAlignmentDamageMagnitude( divTo.alignment,  divFrom.alignment );

                    CDebug.Logx( CDEnum.BTL, "方針＆性格ダメージボーナス加算(反撃)：" + counter + "　方針倍率" + GetPolicyDamageMagnitude( divTo.policy,  divFrom.policy ) + "　性格倍率：" + GetAlignmentDamageMagnitude( divTo.alignment,  divFrom.alignment ) );

                    // On a counter critical, V001 goes to the front of the attacker's def panels
                    // and I017 goes onto the counterattacker's att panels.
                    counter = unitTo[ i ].BTL_GetCriticalDamage( counter );

                    if ( unitTo[ i ].work.criticalDamageUP > 0 )
                    {
                        action.panels.def.Insert( 0, "V001" );

                        if ( unitTo[ i ].work.CalcI017[ 0 ] > 0 )
                        {
                            defAction[ i ].panels.att.Add( "I017" );
                        }
                    }

                    // パリングした場合倍加スキルをかけても効果がなくなるように
                    if ( action.panels.def.FindIndex( a => a == "J011" ) == -1 )
                    {
                        CDebug.Logx( CDEnum.BTL, "反撃倍加：" + unitTo[ i ].work.CalcI015[ 0 ] );

                        // Counter tokkou is skipped only when the attacker parried (J011), not on
                        // an evade, unlike the attack side.
                        counter = unitTo[ i ].BTL_GetTokkouDamageCounter( divTo,  unitFrom,  counter, ref defAction[ i ].panels.att, ref action.panels.def, ref action.panels.env );
                    }

                    // The zenryoku and resist steps are called on the attacker with the counter
                    // value; both may add panels to the attacker's lists.
                    counter = unitFrom.BTL_GetZenryokuDamage( counter,  unitTo[ i ].work.CalcJ037, ref action.panels.att );

                    counter = unitFrom.BTL_GetResistDamageCounter( counter, ref action.panels.def );

                    // Same clamp as the attack-side J029 step, with roles swapped: the attacker's
                    // CalcJ029 is lowered by I023_J029SUB when the counterattacker has CalcI023.
                    int J023 =  unitTo[ i ].work.CalcI023[ 0 ] > 0 ? Math.Max( 0, unitFrom.work.CalcJ029[ 0 ] - ExtraConstants.I023_J029SUB ) : unitFrom.work.CalcJ029[ 0 ];

                    CDebug.Logx( CDEnum.BTL, "【無形体躯】 " + ( counter + counter * (double)unitTo[ i ].work.CalcI023[ 0 ] / 100d ) + " = " + counter + " + x " + unitTo[ i ].work.CalcI023[ 0 ] + "÷ 100" );
                    CDebug.Logx( CDEnum.BTL, "unitTo[" + i + "].work.CalcI023[0] = " + unitTo[ i ].work.CalcI023[ 0 ] );
                    CDebug.Logx( CDEnum.BTL, "unitFrom.work.CalcJ029[0] = " + unitFrom.work.CalcJ029[ 0 ] );
                    CDebug.Logx( CDEnum.BTL, "wkJ029_2 = " + J023 );

                    if ( J023 > 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, "パネル設定(無形体躯)" );

                        counter -= counter * (double)J023 / 100d;

                        action.panels.def.Add( "J029" );
                    }

                    if ( unitTo[ i ].work.CalcI023[ 0 ] > 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, "【心核穿ち】 " + ( counter + counter * (double)unitTo[ i ].work.CalcI023[ 0 ] / 100d ) + " = " + counter + " + x " + unitTo[ i ].work.CalcI023[ 0 ] + "÷ 100" );

                        counter += counter * (double)unitTo[ i ].work.CalcI023[ 0 ] / 100d;

                        if ( defAction[ i ].panels.att.FindIndex( a => a == "I023" ) == -1 )
                        {
                            defAction[ i ].panels.att.Add( "I023" );
                        }
                    }

                    // Body step on the attacker; GIANT is chosen by the counterattacker's
                    // CalcI028.
                    counter = unitFrom.BTL_GetDiffBody(  unitTo[ i ].work.CalcI028[ 0 ] > 0 ? ( int )StageAbility.MONSTERBODY.GIANT : 0,  counter, ref action.panels.def ); // 0(なにもしない)  10(巨人型)

                    // Unlike the attack side, this flag has no designated-target condition, and
                    // the P010 check gets true as its third argument.
                    counter = unitFrom.BTL_ExclusiveDefense( counter , ref action.panels.def, ref defAction[ i ].panels.att , // 専守防衛を持っていない、挑発行為を受けていない
                            unitFrom.skills.skills.GetSkillIdActiveCount("J030") == 0
                            && !calc.CheckP010( unitFrom, initiative.side != 0 ? 0 : 1, true )
                       );

                    CDebug.Logx( CDEnum.BTL, "[反撃：" + unitFrom.unique + "] didx:" + didx + " == currentTarget:" + currentTarget );
                    CDebug.Logx( CDEnum.BTL, "反撃ダメージ(専守)：" + counter + " 挑発：" + divTo.TOTALP010[ 0 ] );

                    // 段階的加速進化処理
                    if ( unitTo[ i ].work.CalcM053[ 0 ] > 0 )
                    {
                        // Same round-based growth as the attack side, using the counterattacker's
                        // CalcM053.
                        counter *= ( ( DOUBLE )unitTo[ i ].work.CalcM053[ 0 ] * calc.GetRoundCount() / 100d + 1d );
                    }

                    CDebug.Logx( CDEnum.BTL, "<b>職相性補正（攻撃側）</b>" );

                    // The counterattacker's job-compatibility step ends the counter chain; env
                    // panels go to the attacker's tag.
                    counter = unitTo[ i ].BTL_JobCorrect( unitFrom, counter, ref action.panels.env );
                }
                else
                {
                    // Defenders that do not counter get an empty target list and blank particle
                    // and sound, so no counter is played for them.
                    defAction[ i ].target = new List<int>();
                    defAction[ i ].particle = "";
                    defAction[ i ].sound = "";
                }

                // 庇う発動時の動作
                CDebug.Logx( CDEnum.BTL, $"かばう　被保護者位置：{divTo.work.targetBackUp}" );
                CDebug.Logx( CDEnum.BTL, $"かばう　　保護スキル：{divTo.work.changeTargetSkill}" );
                // With a cover pair, index 0 shows J015, J016 or L032 according to
                // divTo.work.changeTargetSkill, or none if it matches none of them. Other indices
                // get protect = true, which skips their vampirism, post-damage ailments,
                // self-destruct, J041 and HP loss, and clears their panels.
                if ( calc.isProtect )
                {
                    if ( i == 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, "**かばう効果***" );
                        CDebug.Logx( CDEnum.BTL, " -かばう対象者：" + divTo.work.targetBackUp );
                        CDebug.Logx( CDEnum.BTL, " -かばうスキル：" + divTo.work.changeTargetSkill );

                        // J015 - かばう - スケープゴート
                        if ( divTo.work.changeTargetSkill == ( int )StageAbility.PROGRAM.PROTECTION_SCAPEGOAT ) defAction[ i ].panels.def.Add( "J015" );
                        // J016 - かばう - ドグマ
                        if ( divTo.work.changeTargetSkill == ( int )StageAbility.PROGRAM.PROTECTION_DOGMA ) defAction[ i ].panels.def.Add( "J016" );
                        // L032 - かばう - 庇護の領理 アシストスキル
                        if ( divTo.work.changeTargetSkill == ( int )StageAbility.PROGRAM.PROTECTION_PROTECT ) defAction[ i ].panels.def.Add( "L032" );
                    }
                    else
                    {
                        // 庇ってるユニットは通知を受けて庇ってることを認識する
                        defAction[ i ].protect = true;                        
                    }
                }

                if ( J031 == true )
                {
                    // The J031 parameter adds the J031 panel to every defender.
                    defAction[ i ].panels.def.Add( "J031" );
                }

                // 範囲攻撃
                if ( !calc.isProtect && unitTo.Count > 1 )
                {
                    CDebug.Logx( CDEnum.BTL, "範囲攻撃[" + i + "]：" + defAction[ i ].range );

                    // Area hit: without cover and with more than one defender, every defender tag
                    // gets range = true; the same condition later sets action.range.
                    defAction[ i ].range = true;
                }

                // クリポ演出用：無効化されたらクリポなし
                if ( defAction[ i ].panels.def.FindIndex( a => a == "J011" || a == "J013" ) != -1 )
                {
                    // Parry or evade zeroes this defender's damage and drops its critical panel.
                    // This comes after the multiplier chain, so the steps above may already have
                    // added panels.
                    attack = 0;
                    defAction[ i ].panels.def.Remove( "V001" );

                    CDebug.Logx( CDEnum.BTL, "攻撃ダメージ(防御側イベイドパリング)：" + attack );
                }

                if ( action.panels.def.FindIndex( a => a == "J011" || a == "J013" ) != -1 )
                {
                    // Same rule for the counter when the attacker parried or evaded. It runs on
                    // every pass, but counter only changes meaningfully at i == 0.
                    counter = 0;
                    action.panels.def.Remove( "V001" );

                    CDebug.Logx( CDEnum.BTL, "反撃ダメージ(攻撃側イベイドパリング)：" + counter );
                }

                //---------------------------------
                // 集約攻撃倍率
                //---------------------------------

                if ( unitFrom.work.Convergence == 1 )
                {
                    // With Convergence equal to 1, legionAttack halves every defender's damage;
                    // otherwise only i > 0 is halved. legionAttack needs active I005 and either no
                    // active I004 or J006 or J007 active on the defending division.
                    CDebug.Logx( CDEnum.BTL, "集約攻撃倍率    unitFrom.work.Convergence = " + unitFrom.work.Convergence );

                    // 軍団攻撃パッシブを持っている(I005)
                    bool legionAttack = unitFrom.skills.skills.GetSkillIdActiveCount( "I005" ) > 0
                        && ( unitFrom.skills.skills.GetSkillIdActiveCount( "I004" ) <= 0 || divTo.GetActiveSkills( "J006" ) != 0 || divTo.GetActiveSkills( "J007" ) != 0 );

                    if ( legionAttack )
                    {
                        CDebug.Logx( CDEnum.BTL, "軍団攻撃[I005]がある場合：　全域攻撃[I004]ありで、全域無効[J006]と範囲無効[J007]なし　＞　軍団攻撃" );

                        CDebug.Logx( CDEnum.BTL, "全員ダメージ半減" );
                        // 全員ダメージ半減
                        attack /= 2d;

                        CDebug.Logx( CDEnum.BTL, "軍団半減効果後    attack = " + attack );
                    }
                    else
                    {
                        CDebug.Logx( CDEnum.BTL, "！（軍団攻撃があり　　　全域攻撃ありで全域無効なしで範囲無効ありじゃないとき）　＞　範囲攻撃" );

                        CDebug.Logx( CDEnum.BTL, "目標以外はダメージ半減" );
                        // 目標以外はダメージ半減
                        if ( i > 0 )
                        {
                            attack /= 2d;
                        }

                        CDebug.Logx( CDEnum.BTL, "範囲半減効果後(i > 0時半減)    i = " + i + "    attack = " + attack );
                    }
                }

                if ( i == 0 && unitFrom.work.Convergence > 1 )
                {
                    CDebug.Logx( CDEnum.BTL, "集約攻撃倍率(i == 0の時)    i = " + i + "    unitFrom.work.Convergence = " + unitFrom.work.Convergence );

                    // Convergence above 1 multiplies only the primary defender, e.g. 2 doubles it,
                    // and adds a panel formatted to one decimal, e.g. "I027;2.0".
                    attack *= unitFrom.work.Convergence;

                    CDebug.Logx( CDEnum.BTL, "集約攻撃効果後    attack = " + attack );

                    if ( action.panels.att.FindIndex( a => a == "I027" ) == -1 )
                    {
                        action.panels.att.Add( "I027;" + ( ( double )unitFrom.work.Convergence ).ToString( "0.0" ) );
                    }
                }

                //------------------------------
                // ブロックフラグがＯＮの時、ダメージを１／４にする
                //------------------------------

                if ( defAction[ i ].panels.def.FindIndex( a => a == "J012" ) != -1 )
                {
                    CDebug.Logx( CDEnum.BTL, "J012(ブロック)あり　　ダメージ１/4" );

                    // Block quarters the damage after all multipliers, e.g. 480 becomes 120.
                    attack /= 4d;

                    CDebug.Logx( CDEnum.BTL, "ブロック減算後    attack = " + attack );
                }

                if ( action.panels.def.FindIndex( a => a == "J012" ) != -1 && i == 0 )
                {
                    // Counter is quartered only at i == 0 when the attacker blocked.
                    counter /= 4d;
                }

                // 竜鱗守護の処理
                if ( !counterParry && unitTo[ i ].work.CalcJ020[ 0 ] > 0 )
                {
                    // The defender's J020 step receives both attack and counter and returns the
                    // new attack; it is skipped when the attacker parried the counter. If J020
                    // ends up on the panels, J011 is removed so that only J020 remains shown.
                    attack = unitTo[ i ].BTL_DragonScaleProtection(  unitFrom,  attack,  counter, ref defAction[ i ].panels.def, "att" );

                    if ( defAction[ i ].panels.def.FindIndex( a => a == "J020" ) != -1 )
                    {
                        // パリン演出が邪魔なので消す
                        defAction[ i ].panels.def.Remove( "J011" );
                    }
                    CDebug.Logx( CDEnum.BTL, "竜鱗守護（攻撃）： " + attack );
                }

                if ( i == 0 && !parry && unitFrom.work.CalcJ020[ 0 ] > 0 )
                {
                    // The attacker's J020 step on the counter runs only at i == 0 and only when no
                    // defender parried.
                    counter = unitFrom.BTL_DragonScaleProtection(  unitTo[ i ],  counter,  attack, ref action.panels.def, "def" );

                    if ( action.panels.def.FindIndex( a => a == "J020" ) != -1 )
                    {
                        // パリン演出が邪魔なので消す
                        action.panels.def.Remove( "J011" );
                    }

                    CDebug.Logx( CDEnum.BTL, "竜鱗守護（反撃）：" + counter );
                }

                // 攻撃ダメージがありブロックではない吸血処理

                if ( !unitTo[ i ].work.IsBlock /* ブロックされた場合、ダメージが入っても吸血効果が発動しない */
                     && !defAction[ i ].protect
                     && unitFrom.skills.skills.GetSkillIdActiveCount( "H105" ) == 0
                     && !unitFrom.work.CHECK_H106
                     && attack >= 1d
                ) 
                {
                    // The attacker's vampiric heal needs all of: no block on this defender, not
                    // the cover unit, no active H105, CHECK_H106 false, and attack of at least 1.
                    // The result is accumulated into healing.
                    healing += unitFrom.BTL_DamageHeal( unitTo[ i ], ref action.panels.att );
                }

                if ( healing > 0 )
                {
                    CDebug.Logx( CDEnum.BTL, unitFrom.unique + ".吸血攻撃[回復値]（攻撃側）=" + healing );
                }

                // 反撃ダメージがあり、ブロックではない吸血処理
                counterHealing = 0f;
                // counterHealing is reset on every pass but computed only at i == 0, so on later
                // passes the subtraction from attack below removes nothing. It needs no attacker
                // block, no H105 or CHECK_H106 on unitTo[0], and counter of at least 1.
                if ( i == 0 )
                {
                    if ( !unitFrom.work.IsBlock
                        && unitTo[0].skills.skills.GetSkillIdActiveCount( "H105" ) == 0 
                        && !unitTo[ 0 ].work.CHECK_H106
                        && counter >= 1d
                    )
                    {
                        counterHealing = unitTo[ 0 ].BTL_DamageHeal( unitFrom, ref defAction[ 0 ].panels.att );
                    }

                    if ( counterHealing > 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, unitTo[ i ].unique + ".吸血攻撃[回復値]（反撃側） =" + counterHealing );
                    }
                }

                //---------------------------------
                // ダメージ後状態異常
                //---------------------------------

                if ( !unitTo[ i ].work.IsBlock && !defAction[ i ].protect )
                {
                    CDebug.Logx( CDEnum.BTL, "ダメージ後状態異常(攻撃⇨防御" );

                    // Post-damage ailments need an unblocked, non-cover defender and attack of at
                    // least 1 after the J020 step.
                    if ( attack >= 1d )
                    {
                        defAction[ i ].ailment = calc.SetAilmentAfter( defAction[ i ].ailment, ( int )StageAbility.PROGRAM.AILMENT_PLAYER,  unitFrom,  unitTo[ i ],  divTo, i, ref action.panels.att, ref defAction[ i ].panels.def );
                    }
                }

                if ( !unitFrom.work.IsBlock && i == 0 )
                {
                    CDebug.Logx( CDEnum.BTL, "ダメージ後状態異常(防御⇨攻撃" );

                    // Counter-side post-damage ailments need an unblocked attacker, i == 0 and
                    // counter of at least 1.
                    if ( counter >= 1d )
                    {
                        action.ailment = calc.SetAilmentAfter( action.ailment, ( int )StageAbility.PROGRAM.AILMENT_ENEMY,  unitTo[ i ],  unitFrom,  divFrom, i, ref defAction[ i ].panels.att, ref defAction[ i ].panels.def );
                    }
                }

                CDebug.Logx( CDEnum.BTL, "攻撃値:" + attack + " - 反撃側吸血回復値:" + counterHealing + " = " + ( attack - counterHealing ) );
                // Vampiric heals are subtracted as flat amounts after the ailment thresholds were
                // checked, e.g. attack 120 with counterHealing 30 becomes 90, and counter 80 with
                // healing 25 becomes 55.
                attack -= counterHealing;

                if ( i == 0 )
                {
                    CDebug.Logx( CDEnum.BTL, "反撃ダメージ:" + counter + " - 攻撃側吸血値:" + healing + " = " + ( counter - healing ) );
                    counter -= healing;
                }

                // Runs before the self-destruct blocks, which read the work values CalcJ027 and
                // CalcJ028.
                calc.CalcJ027028();

                //---------------------------------
                // 自決自爆１
                //---------------------------------

                if ( unitTo[ i ].work.CalcI019[ 0 ] > 0 )
                {
                    CDebug.Logx( CDEnum.BTL, $"自決自爆(防[{unitTo[ i ].unique}])：{unitTo[ i ].work.CalcI013[ 0 ]}  divTo.barrier:{calc.DivisionField[ divTo.DOMINIONS ].barrier} + unitTo[{i}].HP:{unitTo[ i ].HP} - attack:{attack} = {calc.DivisionField[ divTo.DOMINIONS ].barrier + unitTo[ i ].HP - attack}" );
                }

                // 対象ユニット死亡時にのみ発動のパッシブ
                if ( !defAction[ i ].protect /*庇った場合はユニットが死亡しても発動しない*/
                    && unitTo[ i ].work.CalcI019[ 0 ] > 0
                    && calc.DivisionField[ divTo.DOMINIONS ].barrier + unitTo[ i ].HP - attack <= 0
                )
                {
                    CDebug.Logx( CDEnum.BTL, "自爆スキルダメージ計算（防御側死亡時）" );

                    // Defender self-destruct fires when the defender is not the cover unit, has
                    // CalcI019, and barrier plus HP minus attack is 0 or below, e.g. barrier 50,
                    // HP 100, attack 160 gives -10. The damage is stored in resultValue at the
                    // defender's location and is summed into counter after the loop.
                    resultValue[ unitTo[ i ].location ] = unitTo[ i ].BTL_DestructDamage( unitFrom );

                    if ( divFrom.work.CalcJ028[ 0 ] > 0 )
                    {
                        action.panels.def.Add( "J028" );
                    }

                    if ( unitFrom.work.CalcJ027[ 0 ] > 0 )
                    {
                        action.panels.def.Add( "J027" );
                    }

                    // Halves the explosion and shows V005 once when either the attacker has I011
                    // or I012 active with no J002 on the defending division, or it has I016 or
                    // J020 active, or NTCompareStr matches its tribe with the two strings. By
                    // operator precedence the J002 condition binds only to the I011/I012 part.
                    if ( ( unitFrom.skills.skills.GetSkillIdActiveCount( "I011" ) > 0 || unitFrom.skills.skills.GetSkillIdActiveCount( "I012" ) > 0 ) && divTo.GetActiveSkills( "J002" ) == 0 || unitFrom.skills.skills.GetSkillIdActiveCount( "I016" ) > 0 || unitFrom.skills.skills.GetSkillIdActiveCount( "J020" ) > 0 || unitFrom.tribe.NTCompareStr( "炎", "超" ) )
                    {
                        resultValue[ unitTo[ i ].location ] /= 2d; // 2で割る

                        if ( action.panels.def.FindIndex( a => a == "V005" ) == -1 )
                        {
                            action.panels.def.Add( "V005" );
                        }
                    }

                    CDebug.Logx( CDEnum.BTL, unitTo[ i ].unique + ".自爆ダメージ[" + i + "]=" + resultValue[ unitTo[ i ].location ] );

                    defAction[ i ].panels.def.Add( "I019" );
                    // selfExp and the I019 panel mark the defender's explosion for the
                    // presentation.
                    defAction[ i ].selfExp = true;
                }

                // The defenders' J041 check is skipped entirely while J029Parry is set.
                if ( !J029Parry )
                {
                    //---------------------------------
                    // J041　終の奇跡
                    //---------------------------------

                    if ( unitTo[ i ].work.CalcJ041[ 0 ] > 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, $"終の奇跡(防 [{unitTo[ i ].unique} ] -> [J041:{unitTo[ i ].work.CalcJ041[ 0 ]}　isLAstPrayer:{unitTo[ i ].work.IsLastPrayer} ])： バリア値：{calc.DivisionField[ divTo.DOMINIONS ].barrier} + ユニット[{i}].HP:{unitTo[ i ].HP} - attack:{attack} = {calc.DivisionField[ divTo.DOMINIONS ].barrier + unitTo[ i ].HP - attack}" );
                    }

                    // J041 fires at most once per unit, because IsLastPrayer then stays true. It
                    // needs a non-cover unit whose barrier plus HP minus attack is 0 or below. The
                    // CalcSkillHeeling value is computed once and added to LastRecoverys of every
                    // other unit in divTo.GetUnitData(); the firing unit is excluded.
                    if ( !defAction[ i ].protect
                        && !unitTo[ i ].work.IsLastPrayer && unitTo[ i ].work.CalcJ041[ 0 ] > 0 && calc.DivisionField[ divTo.DOMINIONS ].barrier + unitTo[ i ].HP - attack <= 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, "終の奇跡スキル実行処理（防御側死亡時）発動者：" + unitTo[ i ].unique );

                        defAction[ i ].panels.def.Add( "J041" );

                        int healing1 = calc.CalcSkillHeeling( unitTo[ i ] );

                        // 対象範囲のユニットを総なめする
                        var getSkillArea = divTo.GetUnitData();

                        for ( int index = 0 ; index < getSkillArea.Count ; index++ )
                        {
                            // 自分自身を除外
                            if ( getSkillArea[ index ] != unitTo[ i ] )
                            {
                                getSkillArea[ index ].work.LastRecoverys += healing1;

                                if ( getSkillArea[ index ].work.LastRecoverys > 0 )
                                {
                                    CDebug.Logx( CDEnum.BTL, "終の奇跡：総回蘇生復値[" + getSkillArea[ index ].unique + "]：" + getSkillArea[ index ].work.LastRecoverys );
                                }
                            }
                        }

                        unitTo[ i ].work.IsLastPrayer = true;
                        
                        // addLastPrayerLog makes each later defender death call
                        // calc.LastPrayerExec(divTo) and adds lastPrayer data to the defenders'
                        // unit tags.
                        addLastPrayerLog = true;
                    }
                }

                //---------------------------------
                // 自決自爆２
                //---------------------------------

                explosionAtt = 0f;

                // The attacker's self-destruct is checked only on the first pass, against the
                // counter, when barrier plus HP minus counter is 0 or below. explosionAtt is added
                // only to defender 0's attack, and it was reset above, so other defenders get
                // nothing.
                if ( i == 0 )
                {
                    // 対象ユニット死亡時にのみ発動のパッシブ
                    if ( unitFrom.work.CalcI019[ 0 ] > 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, "自決自爆(攻[" + unitFrom.unique + "])：" + unitFrom.work.CalcI013[ 0 ] + "  divFrom.barrier:" + calc.DivisionField[ divFrom.DOMINIONS ].barrier + " + unitFrom.HP:" + unitFrom.HP + " - counter:" + counter + " = " + ( calc.DivisionField[ divFrom.DOMINIONS ].barrier + unitFrom.HP - counter ) );
                    }

                    if ( unitFrom.work.CalcI019[ 0 ] > 0 && calc.DivisionField[ divFrom.DOMINIONS ].barrier + unitFrom.HP - counter <= 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, "自爆スキルダメージ計算（攻撃側死亡時）" );

                        explosionAtt = unitFrom.BTL_DestructDamage( unitTo[ i ] );

                        if ( divTo.work.CalcJ028[ 0 ] > 0 )
                        {
                            defAction[ i ].panels.def.Add( "J028" );
                        }

                        if ( unitTo[ i ].work.CalcJ027[ 0 ] > 0 )
                        {
                            defAction[ i ].panels.def.Add( "J027" );
                        }

                        // Same halving rule as the defender's explosion, with the roles swapped.
                        if ( ( unitTo[ i ].skills.skills.GetSkillIdActiveCount( "I011" ) > 0 || unitTo[ i ].skills.skills.GetSkillIdActiveCount( "I012" ) > 0 ) && divFrom.GetActiveSkills( "J002" ) == 0 || unitTo[ i ].skills.skills.GetSkillIdActiveCount( "I016" ) > 0 || unitTo[ i ].skills.skills.GetSkillIdActiveCount( "J020" ) > 0 || unitTo[ i ].tribe.NTCompareStr( "炎", "超" ) )
                        {
                            explosionAtt /= 2d;

                            if ( defAction[ i ].panels.def.FindIndex( a => a == "V005" ) == -1 )
                            {
                                defAction[ i ].panels.def.Add( "V005" );
                            }
                        }

                        CDebug.Logx( CDEnum.BTL, unitFrom.unique + ".自爆ダメージ[" + i + "]=" + explosionAtt );

                        action.panels.att.Add( "I019" );
                        action.selfExp = true;
                    }
                }

                // Skipped while I030Parry is set. It is checked on every pass, but IsLastPrayer
                // makes it fire at most once; unlike the defender side, CalcSkillHeeling is called
                // once per recipient.
                if ( !I030Parry )
                {
                    //---------------------------------
                    // J041　終の奇跡
                    //---------------------------------
                    if ( unitFrom.work.CalcJ041[ 0 ] > 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, $"終の奇跡(攻 [{unitFrom.unique} ] -> [J041:{unitFrom.work.CalcJ041[ 0 ]}　isLAstPrayer:{unitFrom.work.IsLastPrayer} ])： バリア値：{calc.DivisionField[ divFrom.DOMINIONS ].barrier} + ユニット[{i}].HP:{unitFrom.HP} - counter:{counter} = {calc.DivisionField[ divFrom.DOMINIONS ].barrier + divFrom.HP - counter}" );
                    }

                    // 特殊回復の計算
                    if ( !unitFrom.work.IsLastPrayer && unitFrom.work.CalcJ041[ 0 ] > 0 && calc.DivisionField[ divFrom.DOMINIONS ].barrier + unitFrom.HP - counter <= 0 )
                    {
                        CDebug.Logx( CDEnum.BTL, "終の奇跡スキル実行処理（攻撃側死亡時）" );

                        action.panels.def.Add( "J041" );

                        // 対象範囲のユニットを総なめする
                        var getSkillArea = divFrom.GetUnitData();

                        for ( int index = 0 ; index < getSkillArea.Count ; index++ )
                        {
                            // 自分自身を除外
                            if ( getSkillArea[ index ] != unitFrom )
                            {
                                getSkillArea[ index ].work.LastRecoverys += calc.CalcSkillHeeling( unitFrom );

                                if ( getSkillArea[ index ].work.LastRecoverys > 0 )
                                {
                                    CDebug.Logx( CDEnum.BTL, "終の奇跡：総回蘇生復値[" + getSkillArea[ index ].unique + "]：" + getSkillArea[ index ].work.LastRecoverys );
                                }
                            }
                        }

                        unitFrom.work.IsLastPrayer = true;
                        
                        priestExitLog = true;
                    }
                }

                CDebug.Logx( CDEnum.BTL, "ダメージ(attack) = " + attack + "    自爆値(explosionAtt) = " + explosionAtt );

                // The explosion is added after block, criticals and vampiric subtraction, so none
                // of those reduce it; F009 and fear below still do.
                attack += explosionAtt;

                CDebug.Logx( CDEnum.BTL, "自爆値減算後    attack = " + attack );

                //---------------------------------
                // F009：回帰治癒処理
                //---------------------------------

                List<SkillBase> passiveCuringPow = unitTo[ i ].skills.skills.GetSkillIdActive( "F009" );

                if ( passiveCuringPow.Count > 0 )
                {
                    // F009 uses the highest power among active F009 skills, not their sum, e.g.
                    // powers 10 and 30 cut attack by 30%.
                    int passivePower = passiveCuringPow.Max( a => a.power );

                    CDebug.Logx( CDEnum.BTL, "回帰治癒あり    スキル数 = " + passiveCuringPow.Count + "    合計値(pow) = " + passivePower );

                    attack -= attack * ( double )passivePower / 100d;
                    CDebug.Logx( CDEnum.BTL, "attack -= attack * pow / 100d" );

                    CDebug.Logx( CDEnum.BTL, "回帰治癒減算後    attack = " + attack );

                    defAction[ i ].panels.def.Add( "F009" );
                }

                // 恐怖の瞳無効
                if ( fearAtt == true )
                {
                    // Fear zeroes the damage for every defender, including the explosion just
                    // added, and removes J011 and J013 from this defender's panels.
                    attack = 0;
                    defAction[ i ].panels.def.Remove( "J011" );
                    defAction[ i ].panels.def.Remove( "J013" );

                    CDebug.Logx( CDEnum.BTL, "攻撃ダメージ(防御側に「恐怖の瞳」)：" + attack );
                }

                // ダメージ値の最終決定
                unitTo[ i ].work.BattleDamages = ( int )attack;

                // The int cast above truncates toward zero, e.g. 99.9 becomes 99 and -2.5 becomes
                // -2. A negative result is possible after the vampiric subtraction and is shown as
                // Heal below.
                CDebug.Logx( CDEnum.BTL, $"最終ダメージ値決定  [{i}] {unitTo[ i ].unique}の最終攻撃ダメージ値：{unitTo[ i ].work.BattleDamages}" );

                // #region 防御側：連携攻撃演出

                // I032 - 再連携演出
                if ( unitTo[ i ].work.LinkAttack && unitTo[ i ].work.BattleDamages > 0 && unitTo[ i ].work.DamageLinks > 0 && unitFrom.work.CalcI032[ 0 ] > 0 )
                {
                    // The link panel is plain "I032" on the first linked hit (LinkCount 0) and
                    // "I032;n" with the current count after that; LinkCount increments on every
                    // linked hit.
                    CDebug.Logx( CDEnum.BTL, $"　＝＞ <連携 I032> {unitFrom.unique} の 連携攻撃パネル表示(連携数加算)[ｽｷﾙ値: {unitFrom.work.CalcI032[ 0 ]}] Damage: {unitTo[ i ].work.BattleDamages} / Link: {unitTo[ i ].work.DamageLinks}" );
                    // パネル表示
                    if ( unitTo[ i ].work.LinkCount == 0 )
                    {
                        if ( action.panels.att.FindIndex( a => a == "I032" ) == -1 )
                        {
                            action.panels.att.Add( "I032" );
                        }
                    }
                    else
                    {
                        if ( action.panels.att.FindIndex( a => a == "I032" ) == -1 )
                        {
                            action.panels.att.Add( $"I032;{unitTo[ i ].work.LinkCount}" );
                        }
                    }

                    unitTo[ i ].work.LinkCount++;
                }

                // #endregion

                if ( !defAction[ i ].protect /*庇った場合はダメージと不殺処理を行わない*/)
                {

                    // #region 不殺

                    unitTo[ i ].work.DamageLinks += unitTo[ i ].work.BattleDamages;

                    // DamageLinks accumulates each final damage on this unit, which enables the
                    // I032 bonus for later attackers.
                    CDebug.Logx( CDEnum.BTL, "【" + unitTo[ i ].unique + "(HP:" + unitTo[ i ].hp.now + ")】 最終ダメージ値[攻撃値:(DOUBLE)" + attack + "]：" + unitTo[ i ].work.BattleDamages + " 【" + unitFrom.unique + "】の不殺：" + unitFrom.work.CalcI024[ 0 ] );

                    // Without the attacker's CalcI024, the damage goes through SubHP with the
                    // side's battle array; with it, Sub1HP is used and I024 is shown. The returned
                    // value is added to calc.barrierAbsorption at divTo's division index.
                    if ( unitFrom.work.CalcI024[ 0 ] == 0 )
                    {
                        division2Use = divTo.SubHP( unitTo[ i ].location,  unitTo[ i ].work.BattleDamages,  unitTo[ i ].dominion == 0 ? calc.BTL_Player : calc.BTL_Enemy );
                    }
                    else
                    {
                        division2Use = divTo.Sub1HP( unitTo[ i ].location,  unitTo[ i ].work.BattleDamages );

                        if ( action.panels.att.FindIndex( a => a == "I024" ) == -1 )
                        {
                            action.panels.att.Add( "I024" );
                        }
                    }

                    calc.barrierAbsorption[ calc.GetDivisionLocation( divTo ) ] += division2Use; // 本来の防御側軍団に連撃・反撃分の軍団のHPを加算する

                    // #endregion 不殺

                    unitFrom.ranking.attack = unitFrom.ranking.attack < unitTo[ i ].work.BattleDamages ? unitTo[ i ].work.BattleDamages : unitFrom.ranking.attack;

                    // Score is damage times the defender's cost, added when the attacking division
                    // is the PLAYER dominion and subtracted otherwise, e.g. 120 damage on a cost-3
                    // unit moves score by 360.
                    if ( divFrom.DOMINIONS == ( int )ExecEnum.BTL_UNITCARD.PLAYER )
                    {
                        // スコア=ダメージ×コスト値で算出
                        calc.attack += unitTo[ i ].work.BattleDamages;
                        calc.score += unitTo[ i ].work.BattleDamages * unitTo[ i ].cost;
                    }
                    else
                    {
                        // スコア=ダメージ×コスト値で算出
                        calc.damage += unitTo[ i ].work.BattleDamages;
                        calc.score -= unitTo[ i ].work.BattleDamages * unitTo[ i ].cost;
                    }

                    // *****************
                    // ☆☆☆死亡判定☆☆☆
                    // *****************

                    //========================================
                    // ★防御側の死亡判定
                    //========================================
                    unitTo[ i ].work.Death = unitTo[ i ].DEATH;
                    // Death check after the HP loss. If the dead unit is divTo's assist unit,
                    // deadAssistDominion records the dominion, which later selects which divisions
                    // get their status recomputed.
                    if ( unitTo[ i ].DEATH )
                    {
                        // ★アシストユニットの死亡判定
                        if ( !divTo.ASSISTUNIT.IsNull() && divTo.ASSISTUNIT.index == unitTo[ i ].index )
                        {
                            deadAssistDominion = divTo.DOMINIONS;
                        }

                        CDebug.Logx( CDEnum.BTL, unitTo[ i ].unique + "死亡判定(HP:" + unitTo[ i ].hp.now + ")" );


                        // #region 戦闘後回復スキルの計算

                        string life = DataSetDef.NULL;

                        // J021 is calculated for the dead unit, then J022 for each existing unit
                        // of divTo, stopping at the first whose CalcJ022[0] is positive.
                        // calc.CalcJ022 follows, and RecoveryExec returns the life string from the
                        // attacker's GetValueI030(true) and the [J021, J022_2] values.
                        unitTo[ i ].skills.skills.BattleJ021ExecCalc( divTo, divTo, unitTo[ i ], new List<UnitData> { unitTo[ i ] } );

                        for ( int count = 0 ; count < divTo.unit.Count ; count++ )
                        {
                            // ユニットデータの存在確認
                            if ( divTo.CheckUnit( count ) )
                            {
                                // J022　リバイブ
                                divTo.unit[ count ].skills.skills.BattleJ022ExecCalc( divTo, divTo.unit[ count ] );

                                // 1つでもロストのパッシブがあったら計算処理を止める
                                if ( divTo.unit[ count ].work.CalcJ022[ 0 ] > 0 )
                                {
                                    break;
                                }
                            }
                        }

                        calc.CalcJ022( divTo,  unitTo[ i ] );

                        // 死亡時蘇生があるので先に計算しアニメーションを再生させたい
                        life = calc.RecoveryExec( unitFrom.skills.skills.GetValueI030( true ) /*激化反映済*/,  divTo,  unitTo[ i ],  new List<int>{ unitTo[ i ].work.CalcJ021[ 0 ], unitTo[ i ].work.CalcJ022_2[ 0 ] },  new List<string>{ "リカバリ", "リバイブ" },  new List<string>{ "J021", "J022" } );

                        if ( addLastPrayerLog )
                        {
                            // Runs only once a defender's J041 has fired during this action.
                            calc.LastPrayerExec( divTo );
                        }

                        // キル負け記録
                        unitFrom.ranking.kill++;
                        unitTo[ i ].ranking.death++;

                        // life defaults to Death. When work.Recoverys is positive, that amount is
                        // added to hp.now, the tag's hp becomes [recovered, max] and life takes
                        // RecoveryExec's string. Only deaths without recovery count toward
                        // defeatCount.
                        defAction[ i ].life = "Death";

                        // 蘇生スキルを持っていたら
                        if ( unitTo[ i ].work.Recoverys > 0 )
                        {
                            defAction[ i ].hp = new List<int> { unitTo[ i ].work.Recoverys, unitTo[ i ].MAXHPBATTLE };

                            unitTo[ i ].hp.now += unitTo[ i ].work.Recoverys;

                            defAction[ i ].life = life;

                            CDebug.Logx( CDEnum.SKILL, $"リカバリ・リバイブ処理 [{unitTo[ i ].unique}] 回復量：{unitTo[ i ].work.Recoverys}  現在HP：{unitTo[ i ].HP} / 戦時最大HP：{unitTo[ i ].MAXHPBATTLE} " );
                        }
                        else
                        {
                            // 撃破数計測
                            defeatCount++;
                        }
                    }

                    CDebug.Logx( CDEnum.BTL, "unitTo[" + i + "].location=" + unitTo[ i ].location );

                    // eventLastPrayer is indexed by location and takes the tag's life string,
                    // which stays at its default when the unit did not die.
                    eventLastPrayer[ unitTo[ i ].location ] = defAction[ i ].life;

                    // When a dead unit has legion passives, InitLegionAllTimingSkillExecCalc
                    // reruns for all divisions. Because this happens inside the loop, later
                    // defenders are computed with the updated values.
                    if ( unitTo[ i ].DEATH && unitTo[ i ].skills.skills.GetLegionPassiveSkill().Count > 0 )
                    {
                        // 管理者数値が変動　全軍団のステータスを更新
                        calc.InitLegionAllTimingSkillExecCalc();
                        CDebug.Logx( CDEnum.BTL, "各種パラメータの変動があるため、全師団の画面リフレッシュが必要" );
                    }

                    CDebug.Logx( CDEnum.BTL, "＊＊＊防御タグデータ【" + unitTo[ i ].unique + "】" );
                    defAction[ i ].friendlyFire = unitFrom.work.friendly;
                    defAction[ i ].value = unitTo[ i ].work.BattleDamages.ToString();
                    // The mode is decided by overwriting in order: Hit, then Zero for "0", Heal
                    // for negative, then Parry, Block, Evade and Fear. Fear beats Evade, and Evade
                    // beats Block. By precedence the J020 and J019 tests sit outside the Heal
                    // guard, so they set Parry or Evade even on a heal.
                    defAction[ i ].mode = "Hit";

                    CDebug.Logx( CDEnum.BTL, $"defAction[{i}].{unitTo[ i ].unique}[value:{defAction[ i ].value}]  BattleDamages={unitTo[ i ].work.BattleDamages}" );

                    if ( defAction[ i ].value == "0" )
                    {
                        defAction[ i ].mode = "Zero";
                    }

                    if ( unitTo[ i ].work.BattleDamages < 0 )
                    {
                        defAction[ i ].mode = "Heal";
                    }

                    if ( defAction[ i ].mode != "Heal" && defAction[ i ].panels.def.FindIndex( a => a == "J011" ) != -1 || defAction[ i ].panels.def.FindIndex( a => a == "J020" ) != -1 ) // 竜鱗守護
                    {
                        defAction[ i ].mode = "Parry";
                    }

                    if ( defAction[ i ].mode != "Heal" )
                    {
                        if ( defAction[ i ].panels.def.FindIndex( a => a == "J012" ) != -1 )
                        {
                            defAction[ i ].mode = "Block";
                        }
                    }

                    if ( defAction[ i ].mode != "Heal" && defAction[ i ].panels.def.FindIndex( a => a == "J013" ) != -1 || defAction[ i ].panels.def.FindIndex( a => a == "J019" ) != -1 ) // 王の霹靂（イベイド扱い）
                    {
                        defAction[ i ].mode = "Evade";
                    }
                    if ( defAction[ i ].mode != "Heal"
                         && action.panels.def.FindIndex( a => a == "J040" ) != -1
                    )
                    {
                        defAction[ i ].mode = "Fear";
                    }

                    CDebug.Logx( CDEnum.BTL, $"defAction[{i}].{unitTo[ i ].unique} 防御側エフェクトモード：{defAction[ i ].mode}" );

                    if ( unitTo[ i ].work.BattleDamages == 0 )
                    {
                        // A hit that ends at 0 drops its critical panel, which also stops the I014
                        // panel just below.
                        defAction[ i ].panels.def.Remove( "V001" );
                    }

                    // I014 is added to the attacker once per action, when a defender keeps V001
                    // and the attacker has CalcI014.
                    if ( defAction[ i ].panels.def.FindIndex( a => a == "V001" ) != -1 && unitFrom.work.CalcI014[ 0 ] > 0 )
                    {
                        if ( action.panels.att.FindIndex( a => a == "I014" ) == -1 )
                        {
                            action.panels.att.Add( "I014" );
                        }
                    }

                    // Effects depend on the attacker's effectType. SINGLE gives every damaged
                    // defender the attacker's effects, with delay equal to its index. ARC and the
                    // other types set effects only for index 0, and the other types also set
                    // typeExplosion. Negative damage switches to the heal circle and heal sound.
                    if ( unitTo[ i ].work.BattleDamages != 0 )
                    {
                        defAction[ i ].delay = 0;

                        if ( unitFrom.unitDatas.effectType == ( int )ExecEnum.BTL_EFFECT_TYPE_UNIT.SINGLE ) // 単体攻撃
                        {
                            defAction[ i ].particle = unitFrom.unitDatas.effects[ 0 ];
                            defAction[ i ].sound = unitFrom.unitDatas.effects[ 1 ];
                            defAction[ i ].delay = i;
                        }
                        else if ( unitFrom.unitDatas.effectType == ( int )ExecEnum.BTL_EFFECT_TYPE_UNIT.ARC ) // 2回攻撃
                        {
                            if ( i == 0 ) // 単体演出に切り替え
                            {
                                defAction[ i ].particle = unitFrom.unitDatas.effects[ 0 ];
                                defAction[ i ].sound = unitFrom.unitDatas.effects[ 1 ];
                            }
                        }
                        else // 範囲単体に切り替え
                        {
                            if ( i == 0 )
                            {
                                defAction[ i ].particle = unitFrom.unitDatas.effects[ 0 ];
                                defAction[ i ].sound = unitFrom.unitDatas.effects[ 1 ];
                                defAction[ i ].typeExplosion = true;
                            }
                        }

                        // 回復演出はパーティクルは変える
                        if ( unitTo[ i ].work.BattleDamages < 0 )
                        {
                            defAction[ i ].particle = "KYME_healCircle";
                            defAction[ i ].sound = DataSetDef.STR_BATTLE_SOUNDS[ 3 ];
                            defAction[ i ].typeExplosion = false;
                        }
                    }

                    // Panels collected in the unit's work lists are appended last, after all mode
                    // decisions, so they do not affect the mode.
                    defAction[ i ].panels.att.AddRange( unitTo[ i ].work.PanelAtt );
                    defAction[ i ].panels.def.AddRange( unitTo[ i ].work.PanelDef );
                    defAction[ i ].panels.env.AddRange( unitTo[ i ].work.PanelEnv );
                }
                else
                {
                    // 庇った場合はデータを削除
                    defAction[ i ].panels.Clear();
                }
            }
            
            // -------------------
            // 攻撃側
            // -------------------

            // ユニットから中心師団に加算
            divForceChangeVar = unitFrom.BTL_ForceUp( unitTo[ 0 ],  divTo,  defAction[ 0 ].panels.def.FindIndex( a => a == "J013" ) != -1 || defAction[ 0 ].panels.def.FindIndex( a => a == "J019" ) != -1 );

            // Force changes read defAction[0] only. divFrom gains [0] unless defender 0 has J013
            // or J019. divTo gains [1] unless the attacker has J013 or J019, and loses [2] only if
            // defender 0 also has neither, e.g. [5, 3, 2] without evasion gives divFrom +5 and
            // divTo +1.
            if ( defAction[ 0 ].panels.def.FindIndex( a => a == "J013" ) == -1 )
            {
                if ( defAction[ 0 ].panels.def.FindIndex( a => a == "J019" ) == -1 )
                {
                    divFrom.force += divForceChangeVar[ 0 ];
                }
            }

            if ( action.panels.def.FindIndex( a => a == "J013" ) == -1 )
            {
                if ( action.panels.def.FindIndex( a => a == "J019" ) == -1 )
                {
                    divTo.force += divForceChangeVar[ 1 ];

                    if ( defAction[ 0 ].panels.def.FindIndex( a => a == "J013" ) == -1 )
                    {
                        if ( defAction[ 0 ].panels.def.FindIndex( a => a == "J019" ) == -1 )
                        {
                            divTo.force -= divForceChangeVar[ 2 ];
                        }
                    }
                }
            }

            // 防御側の自爆ダメージを反撃値に加算
            DOUBLE explosionDef = resultValue.Sum( a => ( double )a );
            // Defender explosions from all passes are summed and added to counter after the
            // vampiric subtraction, so healing does not reduce them.
            counter += explosionDef;

            // 回帰治癒処理
            List<SkillBase> passiveCuringPowP = unitFrom.skills.skills.GetSkillIdActive( "F009" );

            if ( passiveCuringPowP.Count > 0 )
            {
                int passivePower = passiveCuringPowP.Max( a => a.power );
                // Same highest-power F009 rule as on the defenders, applied to the attacker's
                // incoming counter.
                counter -= counter * ( double )passivePower / 100d;
                action.panels.def.Add( "F009" );
            }

            // 恐怖の瞳（反撃）
            if ( action.panels.def.FindIndex( a => a == "J040" ) != -1 )
            {
                // J040 on the attacker zeroes counter, including the added explosions, and clears
                // its critical, parry and evade panels.
                counter = 0;
                action.panels.def.Remove( "V001" );

                CDebug.Logx( CDEnum.BTL, "攻撃ダメージ(攻撃側に「恐怖の瞳」)：" + counter );

                action.panels.def.Remove( "J011" );
                action.panels.def.Remove( "J013" );
            }


            // 反撃値の最終決定
            unitFrom.work.BattleDamages = ( int )counter;

            CDebug.Logx( CDEnum.BTL, "【" + unitFrom.unique + "(HP:" + unitFrom.hp.now + ")】 ダメージ値[反撃値(DOUBLE):" + counter + "]：" + unitFrom.work.BattleDamages + " 【" + unitTo[ 0 ].unique + "】の不殺(" + unitTo[ 0 ].work.CalcI024[ 0 ] + ")：" + I030Parry );
            // 反撃時のユニット不殺判定
            if ( !I030Parry )
            {
                // The attacker's HP loss goes through SubHP normally and through Sub1HP when
                // I030Parry is set. The result is added to barrierAbsorption at divFrom's division
                // index.
                division1Use = divFrom.SubHP( unitFrom.location,  unitFrom.work.BattleDamages,  unitFrom.dominion == 0 ? calc.BTL_Player : calc.BTL_Enemy );
            }
            else
            {
                division1Use = divFrom.Sub1HP( unitFrom.location,  unitFrom.work.BattleDamages );


                if ( defAction[ 0 ].panels.att.FindIndex( a => a == "I024" ) == -1 )
                {
                    defAction[ 0 ].panels.att.Add( "I024" );
                }
            }

            calc.barrierAbsorption[ calc.GetDivisionLocation( divFrom ) ] += division1Use;

            // The strike ranking keeps the maximum single value: unitTo[0] is compared with the
            // counter damage, and every defender with its own resultValue entry.
            unitTo[ 0 ].ranking.strike = unitTo[ 0 ].ranking.strike < unitFrom.work.BattleDamages ? unitFrom.work.BattleDamages : unitTo[ 0 ].ranking.strike;

            for ( int i = 0 ; i < unitTo.Count ; i++ )
            {
                unitTo[ i ].ranking.strike = unitTo[ i ].ranking.strike < ( int )resultValue[ unitTo[ i ].location ] ? ( int )resultValue[ unitTo[ i ].location ] : unitTo[ i ].ranking.strike;
            }
            
            // 反撃値から中心師団に加算
            if ( divTo.DOMINIONS == ( int )ExecEnum.BTL_UNITCARD.PLAYER )
            {
                // スコア=ダメージ×コスト値で算出
                calc.attack += unitFrom.work.BattleDamages;
                // Same score rule as for defenders, now keyed on the defending division's dominion
                // and the attacker's cost.
                calc.score += unitFrom.work.BattleDamages * unitFrom.cost;
            }
            else
            {
                // スコア=ダメージ×コスト値で算出
                calc.damage += unitFrom.work.BattleDamages;
                calc.score -= unitFrom.work.BattleDamages * unitFrom.cost;
            }

            // ☆☆☆死亡判定☆☆☆
            unitFrom.work.Death = unitFrom.DEATH;
            // If a defender's assist unit already died in this call, bothAssistDead is set;
            // otherwise deadAssistDominion records divFrom's dominion.
            if ( unitFrom.DEATH )
            {
                // ★アシストユニットの死亡判定
                if ( !divFrom.ASSISTUNIT.IsNull() && divFrom.ASSISTUNIT.index == unitFrom.index )
                {
                    if ( deadAssistDominion > -1 )
                    {
                        // 両軍のアシストユニットが死亡した
                        bothAssistDead = true;
                    }
                    else
                    {
                        deadAssistDominion = divFrom.DOMINIONS;
                    }
                }

                CDebug.Logx( CDEnum.BTL, $"{unitFrom.unique}死亡判定[{unitFrom.unique}](HP:{unitFrom.hp.now})" );

                // #region 戦闘後回復スキルの計算
                string life = DataSetDef.NULL;

                // Same J021/J022 and RecoveryExec sequence as for dead defenders, using the
                // counterattacker's GetValueI030(true).
                unitFrom.skills.skills.BattleJ021ExecCalc( divFrom, divFrom, unitFrom, new List<UnitData> { unitFrom } );

                for ( int count = 0 ; count < divFrom.unit.Count ; count++ )
                {
                    // ユニットデータの存在確認
                    if ( divFrom.CheckUnit( count ) )
                    {
                        // J022　リバイブ
                        divFrom.unit[ count ].skills.skills.BattleJ022ExecCalc( divFrom, divFrom.unit[ count ] );

                        // 1つでもロストのパッシブがあったら計算処理を止める
                        if ( divFrom.unit[ count ].work.CalcJ022[ 0 ] > 0 )
                        {
                            break;
                        }
                    }
                }

                calc.CalcJ022( divFrom,  unitFrom );

                // 死亡時蘇生があるので先に計算しアニメーションを再生させたい
                life = calc.RecoveryExec( unitTo[ 0 ].skills.skills.GetValueI030( true ) /*激化反映済*/,  divFrom,  unitFrom,  new List<int>{ unitFrom.work.CalcJ021[ 0 ], unitFrom.work.CalcJ022_2[ 0 ] },  new List<string>{ "リカバリ", "リバイブ" },  new List<string>{ "J021", "J022" } );

                // キル負け記録
                unitTo[ 0 ].ranking.kill++;
                unitFrom.ranking.death++;

                action.life = "Death";

                // resultNow[2] or resultNow[3] of the save data is incremented depending on
                // whether the dead attacker's division is the PLAYER dominion; defender deaths do
                // not touch it in this method.
                if ( divFrom.DOMINIONS == ( int )ExecEnum.BTL_UNITCARD.PLAYER )
                {
                    UserDataSet.Save.forceData.resultNow[ 2 ]++;
                }
                else
                {
                    UserDataSet.Save.forceData.resultNow[ 3 ]++;
                }

                // 蘇生スキルを持っていたら
                if ( unitFrom.work.Recoverys > 0 )
                {
                    unitFrom.hp.now += unitFrom.work.Recoverys;
                    // The recovered amount is added to hp.now, and the tag gets [recovered, max]
                    // plus RecoveryExec's life string; only an attacker death without recovery
                    // counts toward defeatCount.
                    action.hp = new List<int> { unitFrom.work.Recoverys, unitFrom.MAXHPBATTLE };
                    action.life = life;
                }
                else
                {
                    defeatCount++;
                }

                // #endregion 戦闘後回復スキルの計算
            }

            CDebug.Logx( CDEnum.BTL, "--[" + unitFrom.unique + ".戦闘計算時間：" + ( Time.realtimeSinceStartup - timePassed ).ToString( "0.00000" ) + "]" );

            // #region 死亡判定後の演出準備（師団ステータス変更後）

            if ( unitFrom.DEATH && unitFrom.skills.skills.GetLegionPassiveSkill().Count > 0 )
            {
                // 管理者数値が変動　全軍団のステータスを更新
                calc.InitLegionAllTimingSkillExecCalc();
                CDebug.Logx( CDEnum.BTL, "各種パラメータの変動があるため、全師団の画面リフレッシュが必要" );
            }

            // #endregion 死亡判定後の演出準備（師団ステータス変更後）

            if ( bothAssistDead )
            {
                // Status is recomputed for all divisions when both assist units died, for the dead
                // assist unit's dominion when one did, and otherwise for the two fighting
                // divisions only.
                calc.StatusDivisionAll();

                CDebug.Logx( CDEnum.BTL, "ステータス再計算：両軍アシストユニット死亡時のステータス更新(全師団)" );
            }
            else if ( deadAssistDominion > -1 )
            {
                // アシストユニットが死んだ場合、アシストに昇格するユニット達の師団のみ計算が必要
                calc.StatusDivisionAll( deadAssistDominion );

                CDebug.Logx( CDEnum.BTL, "ステータス再計算：アシストユニット死亡時のステータス更新(対象軍団)" );
            }
            else
            {
                calc.StatusDivisionAll( divFrom );
                calc.StatusDivisionAll( divTo );

                CDebug.Logx( CDEnum.BTL, "ステータス再計算：戦闘師団のステータス更新" );
            }

            // When Gamedata.battleData.mode is false, no action tags are built and a sound
            // coroutine starts instead, using death_sound if an assist unit died. FoolsLie and the
            // tactics tag still run afterwards in both cases.
            if ( !Gamedata.battleData.mode )
            {
                if ( deadAssistDominion == -1 )
                {
                    StartCoroutine( EncountedPlaySound( unitFrom.unitDatas.effects[ 1 ] ) );
                }
                else
                {
                    StartCoroutine( EncountedPlaySound( "death_sound" ) );
                }
            }
            else
            {
                if ( !calc.isProtect && unitTo.Count > 1 )
                {
                    CDebug.Logx( CDEnum.BTL, "範囲攻撃：" + action.range );

                    // The attacker's range flag uses the same no-cover, multi-defender condition
                    // as the defender tags.
                    action.range = true;
                }
                

                if ( counter == 0 )
                {
                    // A zero counter drops the attacker's critical panel, which also prevents the
                    // I014 panel below.
                    action.panels.def.Remove( "V001" );
                }

                // The counterattacker gets I014 here without a duplicate check.
                if ( action.panels.def.FindIndex( a => a == "V001" ) != -1 && unitTo[ 0 ].work.CalcI014[ 0 ] > 0 )
                {
                    defAction[ 0 ].panels.att.Add( "I014" );
                }

                // -------------------
                // 攻撃タグ作成
                // -------------------
                if ( unitFrom.work.friendly
                     || unitTo[ 0 ].work.CHECK_H104_2
                     || unitTo[ 0 ].work.CHECK_H106
                     || ( ( unitFrom.skills.skills.GetSkillIdActiveCount( "I011" ) > 0 || unitFrom.skills.skills.GetSkillIdActiveCount( "I012" ) > 0 ) && divTo.GetActiveSkills( "J002" ) == 0 /* 後出し無効 */ && explosionDef == 0 )
                     || unitFrom.skills.skills.GetSkillIdActiveCount( "I016" ) > 0 && explosionDef == 0
                )
                {
                    // In the listed cases (friendly fire, H104_2 or H106 on defender 0, I011/I012
                    // without J002, I016), action.value stays unset and mode stays "" only when
                    // both counter damage and explosions are 0. The skill cases require
                    // explosionDef == 0 to qualify at all; otherwise the counter value is written
                    // as a Hit.
                    if ( unitFrom.work.BattleDamages == 0 && explosionDef == 0 )
                    {
                        action.mode = "";
                    }
                    else
                    {
                        action.value = unitFrom.work.BattleDamages.ToString();
                        action.mode = "Hit";
                    }
                }
                else
                {
                    action.value = unitFrom.work.BattleDamages.ToString();
                    action.mode = "Hit";
                }

                if ( action.value == "0" )
                {
                    action.mode = "Zero";
                }

                if ( unitFrom.work.BattleDamages < 0 )
                {
                    action.mode = "Heal";
                }

                // Same overwrite order as for defenders. Here Fear comes from fearAtt, a
                // defender's fear on the attacker.
                if ( action.mode != "Heal" && action.panels.def.FindIndex( a => a == "J011" ) != -1 || action.panels.def.FindIndex( a => a == "J020" ) != -1 ) // 竜鱗守護
                {
                    action.mode = "Parry";
                }

                if ( action.mode != "Heal" )
                {
                    if ( action.panels.def.FindIndex( a => a == "J012" ) != -1 )
                    {
                        action.mode = "Block";
                    }
                    
                }

                if ( action.mode != "Heal" && action.panels.def.FindIndex( a => a == "J013" ) != -1 || action.panels.def.FindIndex( a => a == "J019" ) != -1 ) // 王の霹靂（イベイド扱い）
                {
                    action.mode = "Evade";
                }
                
                if ( action.mode != "Heal" 
                     & fearAtt 
                )
                {
                    action.mode = "Fear";
                }

                CDebug.Logx( CDEnum.BTL, "attAction." + unitFrom.unique + " 攻撃側エフェクトモード：" + action.mode );

                CDebug.Logx( CDEnum.BTL, "範囲パネル" );

                CDebug.Logx( CDEnum.BTL, "　2.貫通攻撃:" + unitFrom.work.CheckAttackSkill[ 4 ] );

                CDebug.Logx( CDEnum.BTL, "　3.扇形攻撃:" + unitFrom.work.CheckAttackSkill[ 5 ] );

                CDebug.Logx( CDEnum.BTL, "　4.十字攻撃:" + unitFrom.work.CheckAttackSkill[ 6 ] );

                CDebug.Logx( CDEnum.BTL, "　6.全域攻撃:" + unitFrom.work.CheckAttackSkill[ 7 ] );

                CDebug.Logx( CDEnum.BTL, " 18.軍団攻撃:" + unitFrom.work.CheckAttackSkill[ 8 ] );

                // CheckAttackSkill indexes 4 to 8 add I001, I002, both I001 and I002, I004 and
                // I005 respectively. Index 6 adds without duplicate checks.
                if ( unitFrom.work.CheckAttackSkill[ 4 ] )
                {
                    action.panels.att.Add( "I001" );
                }

                if ( unitFrom.work.CheckAttackSkill[ 5 ] )
                {
                    action.panels.att.Add( "I002" );
                }

                if ( unitFrom.work.CheckAttackSkill[ 6 ] )
                {
                    action.panels.att.Add( "I001" );
                    action.panels.att.Add( "I002" );
                }

                if ( unitFrom.work.CheckAttackSkill[ 7 ] )
                {
                    action.panels.att.Add( "I004" );
                }

                if ( unitFrom.work.CheckAttackSkill[ 8 ] )
                {
                    action.panels.att.Add( "I005" );
                }

                CDebug.Logx( CDEnum.BTL, "無効パネル" );
                
                CDebug.Logx( CDEnum.BTL, "　J001.側面無効:" + divTo.work.CheckDefenceSkill[ 0 ] );

                CDebug.Logx( CDEnum.BTL, "　J002.遠隔無効:" + divTo.work.CheckDefenceSkill[ 1 ] );

                CDebug.Logx( CDEnum.BTL, "　J003.貫通無効:" + divTo.work.CheckDefenceSkill[ 2 ] );

                CDebug.Logx( CDEnum.BTL, "　J004.扇形無効:" + divTo.work.CheckDefenceSkill[ 3 ] );

                CDebug.Logx( CDEnum.BTL, "  J005.十字無効:" + divTo.work.CheckDefenceSkill[ 4 ] );

                CDebug.Logx( CDEnum.BTL, "  J006.全域無効:" + divTo.work.CheckDefenceSkill[ 5 ] );

                CDebug.Logx( CDEnum.BTL, "  J007.範囲無効:" + divTo.work.CheckDefenceSkill[ 6 ] );

                // 範囲攻撃無効
                if (
                    (
                        unitFrom.skills.skills.GetSkillNameActiveCount( "貫通攻撃" ) > 0
                        || unitFrom.skills.skills.GetSkillNameActiveCount( "扇形攻撃" ) > 0
                        || unitFrom.skills.skills.GetSkillNameActiveCount( "十字攻撃" ) > 0
                        || unitFrom.skills.skills.GetSkillNameActiveCount( "全域攻撃" ) > 0
                        || unitFrom.skills.skills.GetSkillNameActiveCount( "軍団攻撃" ) > 0
                    )
                )
                {
                    // When the attacker has any of the five area skills active (looked up by
                    // name), the defending division's CheckDefenceSkill flags add J001 to J007 to
                    // each non-cover defender. Later flags prune earlier ones: J005 removes J003
                    // and J004, and J007 removes J003 to J006, leaving J001, J002 and J007.
                    for ( int i = 0 ; i < defAction.Count ; i++ )
                    {
                        // 庇われた対象が所持していた無効パネルを表示しない
                        if ( !defAction[ i ].protect )
                        {
                            if ( divTo.work.CheckDefenceSkill[ 0 ] > 0 )
                            {
                                defAction[ i ].panels.def.Add( "J001" );
                            }

                            if ( divTo.work.CheckDefenceSkill[ 1 ] > 0 )
                            {
                                defAction[ i ].panels.def.Add( "J002" );
                            }

                            if ( divTo.work.CheckDefenceSkill[ 5 ] > 0 )
                            {
                                defAction[ i ].panels.def.Add( "J006" );
                            }


                            if ( divTo.work.CheckDefenceSkill[ 2 ] > 0 )
                            {
                                defAction[ i ].panels.def.Add( "J003" );
                            }

                            if ( divTo.work.CheckDefenceSkill[ 3 ] > 0 )
                            {
                                defAction[ i ].panels.def.Add( "J004" );
                            }

                            if ( divTo.work.CheckDefenceSkill[ 4 ] > 0 )
                            {
                                defAction[ i ].panels.def.Add( "J005" );
                                defAction[ i ].panels.def.Remove( "J003" );
                                defAction[ i ].panels.def.Remove( "J004" );
                            }

                            if ( ( divTo.work.CheckDefenceSkill[ 6 ] > 0 ) )
                            {
                                defAction[ i ].panels.def.Add( "J007" );
                                defAction[ i ].panels.def.Remove( "J003" );
                                defAction[ i ].panels.def.Remove( "J004" );
                                defAction[ i ].panels.def.Remove( "J005" );
                                defAction[ i ].panels.def.Remove( "J006" );
                            }
                        }
                    }
                } 

                CDebug.Logx( CDEnum.BTL, "射程パネル" );

                CDebug.Logx( CDEnum.BTL, "　I010.側面攻撃[" + unitFrom.work.CalcI010[ 0 ] + "]:" + unitFrom.work.CheckAttackSkill[ 0 ] );

                CDebug.Logx( CDEnum.BTL, "　I011.遠隔攻撃:" + unitFrom.work.CheckAttackSkill[ 1 ] );

                CDebug.Logx( CDEnum.BTL, "　I016.次元斬撃:" + unitFrom.work.CheckAttackSkill[ 3 ] );
                
                if ( unitFrom.work.CheckAttackSkill[ 0 ] )
                {
                    action.panels.att.Add( "I010" );
                }

                if ( unitFrom.work.CheckAttackSkill[ 1 ] )
                {
                    action.panels.att.Add( "I011" );
                }

                // I016 replaces I011 when both are flagged.
                if ( unitFrom.work.CheckAttackSkill[ 3 ] )
                {
                    action.panels.att.Add( "I016" );
                    action.panels.att.Remove( "I011" );
                }

                // ***********************
                // ★ターゲット指定
                // ***********************

                CDebug.Logx( CDEnum.BTL, "攻撃ターゲットタグ指定-目標数：" + unitTo.Count );

                CDebug.Logx( CDEnum.BTL, "　目標位置：" + string.Join( "/", defAction.ConvertAll<string>( a => a.num.ToString() ).ToArray() ) );

                for ( int i = 0 ; i < unitTo.Count ; i++ )
                {
                    // Targets are listed in unitTo order, cover unit included, using each
                    // defender's num.
                    action.target.Add( defAction[ i ].num );
                }

                // -------------------
                // 状態異常
                // -------------------------

                action.ailment = GetAilmentID( unitFrom.skills.skills.GetAilmentID() );

                // The attack tag's particle and sound come from defender 0's effects when the
                // attacker took nonzero, non-friendly counter damage; a negative value switches to
                // the heal effects.
                if ( !unitFrom.work.friendly && unitFrom.work.BattleDamages != 0 )
                {
                    action.particle = unitTo[ 0 ].unitDatas.effects[ 0 ];
                    action.sound = unitTo[ 0 ].unitDatas.effects[ 1 ];

                    if ( unitFrom.work.BattleDamages < 0 )
                    {
                        action.particle = "KYME_healCircle";
                        action.sound = DataSetDef.STR_BATTLE_SOUNDS[ 3 ];
                    }
                }

                // #region 戦闘台詞
                if ( action.mode == "Fear" /* 恐怖の瞳成立 */)
                {
                    // A script list starts with the speaker's unique name followed by its lines.
                    // Fear mode always speaks. Otherwise battleOption.speaker decides: ALL and MY
                    // make the attacker speak, and ENEMY only when the attacker is on the PLAYER
                    // dominion. Attack lines are used when total defender damage is positive, fear
                    // lines otherwise.
                    action.script.Add( unitFrom.unique );

                    // 攻撃の恐怖台詞
                    action.script.AddRange( GetFearScript( unitFrom, 2 ) );
                }
                else
                {
                    switch ( CoreSystem.OptionSaveSet.Save.battleOption.speaker )
                    {
                        case ( int )OptionValues.SPEAKER.ALL:
                        case ( int )OptionValues.SPEAKER.MY:

                            action.script.Add( unitFrom.unique );

                            if ( unitTo.Sum( a => a.work.BattleDamages ) > 0 )
                            {
                                action.script.AddRange( GetAttackScript( unitFrom ) );
                            }
                            else
                            {
                                action.script.AddRange( GetFearScript( unitFrom, 2 ) );
                            }

                            break;
                        case ( int )OptionValues.SPEAKER.ENEMY:
                            if ( unitFrom.dominion == ( int )ExecEnum.BTL_UNITCARD.PLAYER )
                            {
                                action.script.Add( unitFrom.unique );

                                if ( unitTo.Sum( a => a.work.BattleDamages ) > 0 )
                                {
                                    action.script.AddRange( GetAttackScript( unitFrom ) );
                                }
                                else
                                {
                                    action.script.AddRange( GetFearScript( unitFrom, 2 ) );
                                }
                            }

                            break;
                    }
                }

                // The counterattacker speaks in Fear mode, under MY, or under ENEMY when on the
                // PLAYER dominion; ALL adds no defender script here. On a non-cover area hit, when
                // unitTo[0]'s dominion is above PLAYER, RangeCounter is set.
                if ( defAction[ 0 ].mode == "Fear" /* 恐怖の瞳成立 */)
                {
                    defAction[ 0 ].script.Add( unitTo[ 0 ].unique );

                    // 防御の恐怖台詞
                    defAction[ 0 ].script.AddRange( GetFearScript( unitTo[ 0 ], 2 ) );
                }
                else
                {
                    switch ( CoreSystem.OptionSaveSet.Save.battleOption.speaker )
                    {
                        case ( int )OptionValues.SPEAKER.MY:

                            defAction[ 0 ].script.Add( unitTo[ 0 ].unique );

                            if ( unitFrom.work.BattleDamages > 0 )
                            {
                                defAction[ 0 ].script.AddRange( GetAttackScript( unitTo[ 0 ] ) );
                            }
                            else
                            {
                                defAction[ 0 ].script.AddRange( GetFearScript( unitTo[ 0 ], 2 ) );
                            }

                            if ( unitTo.Count > 1 && !calc.isProtect
                                                  && unitTo[ 0 ].dominion > ( int )ExecEnum.BTL_UNITCARD.PLAYER )
                            {
                                // 範囲は本体のみで演出する
                                defAction[ 0 ].RangeCounter = true;
                            }

                            break;
                        case ( int )OptionValues.SPEAKER.ENEMY:
                            if ( unitTo[ 0 ].dominion == ( int )ExecEnum.BTL_UNITCARD.PLAYER )
                            {
                                defAction[ 0 ].script.Add( unitTo[ 0 ].unique );

                                if ( unitFrom.work.BattleDamages > 0 )
                                {
                                    defAction[ 0 ].script.AddRange( GetAttackScript( unitTo[ 0 ] ) );
                                }
                                else
                                {
                                    defAction[ 0 ].script.AddRange( GetFearScript( unitTo[ 0 ], 2 ) );
                                }

                                if ( unitTo.Count > 1 && !calc.isProtect
                                                      && unitTo[ 0 ].dominion > ( int )ExecEnum.BTL_UNITCARD.PLAYER )
                                {
                                    // 範囲は本体のみで演出する
                                    defAction[ 0 ].RangeCounter = true;
                                }
                            }

                            break;
                    }
                }
                
                // #endregion 戦闘台詞

                unitFrom.work.friendly = false;

                // The attacker's work panels are appended after mode selection; friendly was
                // cleared just above, after its last read in this action.
                action.panels.att.AddRange( unitFrom.work.PanelAtt );
                action.panels.def.AddRange( unitFrom.work.PanelDef );
                action.panels.env.AddRange( unitFrom.work.PanelEnv );

                // ★カットイン演出
                action.cutin = isCutin;

                // ***********************
                // ★演出構築
                // ***********************

                // 防御側サイド
                var enemyUC = new List<UnitUpdateCode>();
                // One UnitUpdateCode per existing unit of divTo; cursor is 1 for units at a
                // location hit in this action.
                for ( int count = 0 ; count < divTo.unit.Count ; count++ )
                {
                    // ユニットデータの存在確認
                    if ( divTo.CheckUnit( count ) )
                    {
                        var uuc = new UnitUpdateCode();

                        CDebug.Logx( CDEnum.BTL, "防御側ステ更新：" + divTo.unit[ count ].unique + " stu:" + $"{divTo.unit[ count ].POW}/{divTo.unit[ count ].DEF}/{divTo.unit[ count ].SPD}/{divTo.unit[ count ].WIS}" );
                        
                        uuc.division = calc.BTL_Position( divTo.unit[ count ] );
                        uuc.num = uuc.division * 6 + divTo.unit[ count ].location;
                        uuc.locate = divTo.DOMINIONS * 6 + divTo.unit[ count ].location;

                        // 戦闘対象のユニットのみ赤文字になる
                        for ( int i = 0 ; i < unitTo.Count ; i++ )
                        {
                            if ( divTo.unit[ count ].location == unitTo[ i ].location )
                            {
                                uuc.cursor = 1;
                            }
                        }

                        // サーチ指定
                        var limit = defAction.FindIndex( a => a.num == uuc.num );

                        // hp is filled only for units whose num matches a defender tag: [0, max]
                        // plus recovery when life is Recovery or Revive, otherwise [HP, max].
                        if ( limit != -1 )
                        {
                            if ( defAction[ limit ].life == "Recovery" || defAction[ limit ].life == "Revive" ) // 回復
                            {
                                uuc.recovery = new List<int> { divTo.unit[ count ].work.Recoverys, divTo.unit[ count ].MAXHPBATTLE };
                                uuc.hp.Add( 0 );
                                uuc.hp.Add( divTo.unit[ count ].MAXHPBATTLE );
                            }
                            else
                            {
                                uuc.hp.Add( divTo.unit[ count ].HP );
                                uuc.hp.Add( divTo.unit[ count ].MAXHPBATTLE );
                            }
                        }

                        // 終の奇跡演出用（蘇生対象者）
                        if ( addLastPrayerLog && divTo.unit[ count ].work.LastRecoverys != 0 )
                        {
                            // Last-prayer data is [HP, battle max HP, LastRecoverys], added only
                            // after a defender's J041 fired and for units with nonzero recovery.
                            uuc.lastPrayer = new List<int>
                            {
                                divTo.unit[ count ].HP, divTo.unit[ count ].MAXHPBATTLE, divTo.unit[ count ].work.LastRecoverys
                            };
                        }

                        // life and status are read after all HP changes and status recalculation,
                        // so they show the final state of this action.
                        uuc.life = divTo.unit[ count ].DEATH ? "Death" : "";
                        uuc.status.Add( divTo.unit[ count ].POW );
                        uuc.status.Add( divTo.unit[ count ].DEF );
                        uuc.status.Add( divTo.unit[ count ].SPD );
                        uuc.status.Add( divTo.unit[ count ].WIS );
                        uuc.cutin = isCutin;
                        enemyUC.Add( uuc );
                    }
                }

                // プレイヤーサイド
                var playerUC = new List<UnitUpdateCode>();
                // Same build for the attacker's division: cursor 0 marks the attacker, and hp is
                // filled only for the slot whose num equals action.num.
                for ( int count = 0 ; count < divFrom.unit.Count ; count++ )
                {
                    // ユニットデータの存在確認
                    if ( divFrom.CheckUnit( count ) )
                    {
                        var uuc = new UnitUpdateCode();
                        
                        CDebug.Logx( CDEnum.BTL, "攻撃側ステ更新：" + divFrom.unit[ count ].unique + " stu:" + $"{divFrom.unit[ count ].POW}/{divFrom.unit[ count ].DEF}/{divFrom.unit[ count ].SPD}/{divFrom.unit[ count ].WIS}" );

                        uuc.division = calc.BTL_Position( divFrom.unit[ count ] );
                        uuc.num = uuc.division * 6 + divFrom.unit[ count ].location;
                        uuc.locate = divFrom.DOMINIONS * 6 + divFrom.unit[ count ].location;

                        if ( divFrom.unit[ count ].location == unitFrom.location )
                        {
                            uuc.cursor = 0;
                        }

                        if ( action.num == uuc.num )
                        {
                            if ( action.life == "Recovery" || action.life == "Revive" ) // 回復
                            {
                                uuc.recovery = new List<int> { divFrom.unit[ count ].work.Recoverys, divFrom.unit[ count ].MAXHPBATTLE };
                                uuc.hp.Add( 0 );
                                uuc.hp.Add( divFrom.unit[ count ].MAXHPBATTLE );
                            }
                            else
                            {
                                uuc.hp.Add( divFrom.unit[ count ].HP );
                                uuc.hp.Add( divFrom.unit[ count ].MAXHPBATTLE );
                            }
                        }
                        
                        // 終の奇跡演出用
                        if ( priestExitLog && divFrom.unit[ count ].work.LastRecoverys != 0 )
                        {
                            // Filled only when the attacker's J041 fired (priestExitLog),
                            // mirroring the defender side.
                            uuc.lastPrayer = new List<int>
                            {
                                divFrom.unit[ count ].HP, divFrom.unit[ count ].MAXHPBATTLE, divFrom.unit[ count ].work.LastRecoverys
                            };
                        }

                        uuc.life = divFrom.unit[ count ].DEATH ? "Death" : "";
                        uuc.status.Add( divFrom.unit[ count ].POW );
                        uuc.status.Add( divFrom.unit[ count ].DEF );
                        uuc.status.Add( divFrom.unit[ count ].SPD );
                        uuc.status.Add( divFrom.unit[ count ].WIS );
                        uuc.cutin = isCutin;
                        playerUC.Add( uuc );
                    }
                }

                // 師団サイド
                var divisionDC = new List<DiviUpdateCode>();
                // For each battle division that has units: locate holds the attacker's location
                // for its division, the defenders' locations for defender 0's division, and is
                // empty otherwise. att and def are set through GetDivisionLocation.
                for ( int count = 0 ; count < calc.battleDivision.Count ; count++ )
                {
                    if ( calc.battleDivision[ count ].CheckUnit() != 0 )
                    {
                        var duc = new DiviUpdateCode();
                        duc.division = count;
                        if ( count == action.division )
                        {
                            duc.locate.Add( unitFrom.location );
                        }
                        else if ( count == defAction[ 0 ].division )
                        {
                            duc.locate = unitTo.ConvertAll<int>( a => a.location );
                        }
                        else
                        {
                            duc.locate.Clear();
                        }

                        CDebug.Logx( CDEnum.BTL, "[" + count + "]カーソル表示(攻撃) 攻撃師団:" + calc.GetDivisionLocation( divFrom ) );

                        if ( calc.GetDivisionLocation( divFrom ) == count )
                        {
                            CDebug.Logx( CDEnum.BTL, "カーソル表示(攻撃)：" + unitFrom.location );
                            duc.att = unitFrom.location;
                        }

                        CDebug.Logx( CDEnum.BTL, "[" + count + "]カーソル表示(攻撃) 防御師団:" + calc.GetDivisionLocation( divTo ) );

                        if ( calc.GetDivisionLocation( divTo ) == count )
                        {
                            CDebug.Logx( CDEnum.BTL, "カーソル表示(防御)：" + string.Join( "/", unitTo.ConvertAll<string>( a => a.location.ToString() ).ToArray() ) );
                            duc.def = unitTo.ConvertAll<int>( a => a.location );
                        }

                        // Every slot gets an HP entry; empty slots keep a default HP object and no
                        // life string.
                        for ( int counter2 = 0 ; counter2 < calc.battleDivision[ count ].unit.Count ; counter2++ )
                        {
                            var divhp = new DiviUpdateCode.HP();

                            CDebug.Logx( CDEnum.BTL, "attAction.division=" + action.division );

                            // ユニットデータの存在確認
                            if ( calc.battleDivision[ count ].CheckUnit( counter2 ) )
                            {
                                CDebug.Logx( CDEnum.BTL, "ユニット：" + calc.battleDivision[ count ].unit[ counter2 ].IsNull() );

                                divhp.loc = counter2;
                                
                                CDebug.Logx( CDEnum.BTL, "ユニット名[" + count + "]：" + calc.battleDivision[ count ].unit[ counter2 ].unique );
                                divhp.now = calc.battleDivision[ count ].unit[ counter2 ].HP;
                                divhp.max = calc.battleDivision[ count ].unit[ counter2 ].MAXHPBATTLE;
                                duc.life[ counter2 ] = calc.battleDivision[ count ].unit[ counter2 ].DEATH ? "Death" : "";
                            }

                            duc.hp[ counter2 ] = divhp;
                        }

                        // Division status is the sum of pow, def, spd and wis over non-null units.
                        duc.status = new List<int>
                        {
                            calc.battleDivision[ count ].unit.Sum( a => a.IsNull() ? 0 : a.status.pow ),
                            calc.battleDivision[ count ].unit.Sum( a => a.IsNull() ? 0 : a.status.def ),
                            calc.battleDivision[ count ].unit.Sum( a => a.IsNull() ? 0 : a.status.spd ),
                            calc.battleDivision[ count ].unit.Sum( a => a.IsNull() ? 0 : a.status.wis )
                        };
                        duc.cutin = isCutin;
                        divisionDC.Add( duc );
                    }
                }

                var lastPrayer = new List<LastPrayerCode>();

                CDebug.Logx( CDEnum.BTL, $"終の奇跡 発動チェック [攻撃側：{priestExitLog}　防御側：{addLastPrayerLog}] " );

                //---------------------------------
                // J041　終の奇跡
                //---------------------------------
                if ( priestExitLog | addLastPrayerLog )
                {
                    CDebug.Logx( CDEnum.BTL, "終の奇跡 演出タグ作成開始 " );

                    for ( int i = 0; i < calc.battleDivision.Count ; i++ )
                    {
                        // Built for divisions where CheckLastPrayer() is true. Empty slots get
                        // NULL names and -1 values; units receiving recovery get mode 1 with recHP
                        // equal to LastRecoverys, the others mode 0 and recHP 0.
                        if ( calc.battleDivision[ i ].CheckUnit() != 0 && calc.battleDivision[ i ].CheckLastPrayer() )
                        {
                            var lpc = new LastPrayerCode();
                            var division = calc.battleDivision[ i ];

                            lpc.division = i;

                            for ( int j = 0 ; j < division.unit.Count ; j++ )
                            {
                                if ( division.unit[ j ].IsNull() )
                                {
                                    lpc.members.Add( DataSetDef.NULL );
                                    lpc.images.Add( DataSetDef.NULL );
                                    lpc.newHP.Add( -1 );
                                    lpc.maxHP.Add( -1 );
                                    lpc.recHP.Add( -1 );
                                    lpc.mode.Add( -1 );
                                }
                                else
                                {
                                    lpc.members.Add( division.unit[ j ].unique );
                                    // Images go through BattleCalc.GetUnitImage with the "bs"
                                    // argument, unlike the raw image1[0] used on the action tags.
                                    lpc.images.Add( BattleCalc.GetUnitImage( division.unit[ j ].unitDatas.image1[ 0 ], "bs" ) );
                                    lpc.newHP.Add( division.unit[ j ].HP );
                                    lpc.maxHP.Add( division.unit[ j ].hp.battleMax );

                                    CDebug.Logx( CDEnum.BTL, $"終の奇跡 [{division.unit[ j ].unique}] LastRecoverys: {division.unit[ j ].work.LastRecoverys} Recoverys: {division.unit[ j ].work.Recoverys}" );

                                    // 蘇生タグ
                                    if ( division.unit[ j ].work.LastRecoverys > 0 )
                                    {
                                        lpc.recHP.Add( division.unit[ j ].work.LastRecoverys );
                                        lpc.mode.Add( 1 );
                                    }
                                    else
                                    {
                                        lpc.recHP.Add( 0 );
                                        lpc.mode.Add( 0 );
                                    }
                                }
                            }

                            lastPrayer.Add( lpc );
                        }
                    }
                }

                // Encode order: attack tag, attacker-side unit updates, defender tags in unitTo
                // order, defender-side unit updates, division updates, then last-prayer tags.
                tags.Add( action.Encode() );

                for ( int i = 0 ; i < playerUC.Count ; i++ )
                {
                    tags.Add( playerUC[ i ].Encode() );
                }

                for ( int i = 0 ; i < defAction.Count ; i++ )
                {
                    tags.Add( defAction[ i ].Encode() );
                }

                for ( int i = 0 ; i < enemyUC.Count ; i++ )
                {
                    tags.Add( enemyUC[ i ].Encode() );
                }

                for ( int i = 0 ; i < divisionDC.Count ; i++ )
                {
                    tags.Add( divisionDC[ i ].Encode() );
                }

                CDebug.Logx( CDEnum.BTL, $"終の奇跡 タグエンコード [{lastPrayer.Count}] " );

                for ( int i = 0 ; i < lastPrayer.Count ; i++ )
                {
                    tags.Add( lastPrayer[ i ].Encode() );
                }
            }
            
            // Runs in both modes after every HP and status change; the tactics tag is appended
            // last.
            calc.FoolsLie();
            
            // 戦術演出用タグ
            tags.Add( CreateTacticsEffectTag( calc.tacticsEffectPanel, isCutin ) );
            
            #endregion 戦闘計算 ＆ 戦闘演出
            
            // timePassed now holds the elapsed seconds of the whole calculation.
            timePassed = Time.realtimeSinceStartup - timePassed;
            CDebug.Logx( CDEnum.BTL, $"--[{unitFrom.unique}.全戦闘計算<Y001>RD処理時間：{timePassed.ToString( "0.00000" )}]" );

            // Returns the tags field itself, not a copy, so the next call's tags.Clear() empties
            // the list that this call returned.
            return tags;

        }
    }
        #endregion 攻撃処理

}
