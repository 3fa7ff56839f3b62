/*
 * Decides whether one mission entry should be offered, using story progress and per-character
 * state that this class reads but does not store. GetConditions takes a MissionDataSet, rejects
 * entries with a short ident or an empty display, and then branches on the first character of
 * display. "s" entries are gated by the lastMainScenario value in _Flg and by the scene log. "u"
 * and "t" entries are gated by a matching heroine record and the openIndeviScenario flag, and
 * "osystem" by a single log entry. Most rules are chains of checkSceneLog calls that forward to
 * RootManager.DefaultNodeEventClass, so the answer depends on which scene ids that log has
 * recorded.
 */
namespace CoreSystem.Conditions
{
    /// <summary>
    /// Mission availability rules built on ConditionsBase. The class reads _Flg and _userData,
    /// which it does not declare, and also reads the static UserDataSet.Save directly. It keeps no
    /// fields of its own, so a call's result depends only on the entry passed in and on that
    /// external state at the moment of the call.
    /// </summary>
    class MissionConditions : ConditionsBase
    {
        /// <summary>
        /// Does no setup. Everything GetConditions needs is looked up on each call, so an instance
        /// can be created at any time and reused for any number of entries.
        /// </summary>
        public MissionConditions()
        {
        }

        /// <summary>
        /// Returns true when the entry described by id should be available. The checks run in a
        /// fixed order: a debug trace, basic validation, a debug shortcut, the lastMainScenario
        /// requirement, the already-seen test, and then the per-prefix rules. Any early false ends
        /// the evaluation, so a later rule is never consulted for an entry that an earlier step
        /// rejects.
        /// </summary>
        public override bool GetConditions(object id)
        {
            // The argument is typed object but must be a DataSet.MissionDataSet. Any other type
            // makes this cast throw InvalidCastException. A null argument passes the cast and then
            // fails on the ident read below.
            DataSet.MissionDataSet missionDataSet = (DataSet.MissionDataSet)id;
            // ident is used only in the validation step further down. None of the availability
            // rules look at it again.
            string ident = missionDataSet.ident;
            // Lists the display values whose fields are written to the Unity log. It currently
            // holds one entry.
            string[] array = new string[]
            {
                "oDebug"
            };
            // Linear scan of the trace list. For a one-entry list this costs a single comparison
            // per call.
            foreach (string text in array)
            {
                // Uses string ==, which is null-tolerant, so a null display cannot throw here even
                // though the null check on display only comes later.
                if (text == missionDataSet.display)
                {
                    // Writes display, preScenario and openScenario to the Unity console. The trace
                    // runs before validation, so a traced entry is logged even when a later step
                    // rejects it.
                    UnityEngine.Debug.Log("display:" + missionDataSet.display + ", preScenario:" + missionDataSet.preScenario + ", openScenario:" + missionDataSet.openScenario);
                    // Stops after the first match, so an entry is logged at most once per call
                    // even if the trace list held duplicates.
                    break;
                }
            }
            // Basic validation. A null or empty ident, an ident of one character (for example
            // "a"), or a null or empty display all return false. After this point display has at
            // least one character, so display[0] below cannot go out of range.
            if (string.IsNullOrEmpty(ident) || ident.Length < 2 || string.IsNullOrEmpty(missionDataSet.display))
            {
                // Invalid entries are never offered, whatever the debug level or the story state.
                return false;
            }

            //デバッグ
            if (GameDatas.debugLevel > 0)
            {
                // Only this exact display is treated specially, and only when GameDatas.debugLevel
                // is above zero. It then returns true before the _Flg lookup, so the entry shows
                // even in a save that has no story progress.
                if (missionDataSet.display == "oDebug")
                {
                    // When debugLevel is 0, "oDebug" is not handled here. It falls through to the
                    // "o" prefix rule, which accepts only "osystem", so it ends up returning
                    // false.
                    return true;
                }
            }

            //ストーリーの進行状況を調べる
            if (!_Flg.ContainsKey("lastMainScenario"))
            {
                // Without a lastMainScenario key every remaining entry is rejected. This covers
                // "osystem" and the "u"/"t" entries too, even though the "u"/"t" rules themselves
                // look only at the scene log and heroine data, except for the "sendroot" test.
                return false;
            }
            // Cast from the _Flg value. A value that is not a string would throw
            // InvalidCastException. s is compared with preScenario in the "s" branch and with
            // "sendroot" in the heroine branch.
            string s = (string)_Flg["lastMainScenario"];
            // First character of display as a one-character string. For example "sSLG16" gives
            // "s", "ua02_0" gives "u", "tvBTL51" gives "t" and "osystem" gives "o".
            string prefix = missionDataSet.display[0].ToString();
            // The seen-once rule applies only to the "s", "u" and "t" families. "o" entries skip
            // it and rely on their own check further down.
            if (prefix == "s" || prefix == "u" || prefix == "t")
            {
                // Uses the untrimmed display. If the scene log already reports this id, the entry
                // is treated as done and hidden, so each entry of these families can be offered at
                // most until its own id is logged.
                if (checkSceneLog(missionDataSet.display))
                {
                    return false;
                }
            }
            // The story branch. Its rules compare against the main story position s and the scene
            // log, not against any heroine record.
            if (prefix == "s")
            {
                // Reads .Length, so preScenario must not be null. An empty string means the entry
                // has no required predecessor.
                if (missionDataSet.preScenario.Length > 0)
                {
                    string preScenario = missionDataSet.preScenario;
                    // Exact match with the last main scenario. For example, preScenario "s205_2"
                    // with s equal to "s305_0" returns false, even if "s205_2" is in the scene
                    // log.
                    if (preScenario != s)
                    {
                        return false;
                    }
                }
                // Switches on the trimmed display, so an id with stray surrounding spaces still
                // reaches its case. The seen-once test above used the untrimmed value.
                switch (missionDataSet.display.Trim())
                {
                    // s200: the story must currently stand at one of "sBTL38", "s305_0" or
                    // "s405_0", with "ui01_3" logged and "s201_0" not logged. For example, s ==
                    // "s305_0" with "ui01_3" logged and "s201_0" absent gives true.
                    case "s200":
                        return (s == "sBTL38" || s == "s305_0" || s == "s405_0") && checkSceneLog("ui01_3") && !checkSceneLog("s201_0");
                    // s300 follows the same shape as s200. Its allowed positions swap "s305_0" for
                    // "s205_2", and it closes once "s301_0" is logged.
                    case "s300":
                        return (s == "sBTL38" || s == "s205_2" || s == "s405_0") && checkSceneLog("ui01_3") && !checkSceneLog("s301_0");
                    // s400 follows the same shape again. It allows "sBTL38", "s205_2" or "s305_0",
                    // and it closes once "s401_0" is logged.
                    case "s400":
                        return (s == "sBTL38" || s == "s205_2" || s == "s305_0") && checkSceneLog("ui01_3") && !checkSceneLog("s401_0");
                    // s500 needs all three of "s205_2", "s305_0" and "s405_0" logged, in any
                    // order, and is withdrawn once "s501_0" is logged.
                    case "s500":
                        return checkSceneLog("s205_2") && checkSceneLog("s305_0") && checkSceneLog("s405_0") && !checkSceneLog("s501_0");
                    // sSLG16 is available only while the story stands exactly at "s503_1" or
                    // "s503_9". Moving on to any other scenario hides it again.
                    case "sSLG16":
                        return (s == "s503_1" || s == "s503_9") && !checkSceneLog("sSLG16");
                    // s800 needs four separate log entries and closes once its own id is logged.
                    case "s800":
                        return checkSceneLog("s702_1") && checkSceneLog("s703_1") && checkSceneLog("s704_2") && checkSceneLog("uh54_1") && !checkSceneLog("s800");
                    // sSLG25 and sSLG26 open at the same point, once "s701_0" is logged, and each
                    // closes on its own id.
                    case "sSLG25":
                        return checkSceneLog("s701_0") && !checkSceneLog("sSLG25");
                    case "sSLG26":
                        return checkSceneLog("s701_0") && !checkSceneLog("sSLG26");
                    // sSLG27 has a closing window: it needs three prerequisites and stops being
                    // offered once "s704_0" is logged, even if it was never played.
                    case "sSLG27":
                        return checkSceneLog("s702_1") && checkSceneLog("s703_1") && checkSceneLog("uh54_1") && !checkSceneLog("s704_0") && !checkSceneLog("sSLG27");
                    // sSLG28 and sSLG30 open once "s751_2" is logged. sSLG29 shares that opening
                    // but also closes once "s753_0" is logged.
                    case "sSLG28":
                        return checkSceneLog("s751_2") && !checkSceneLog("sSLG28");
                    case "sSLG29":
                        return checkSceneLog("s751_2") && !checkSceneLog("s753_0") && !checkSceneLog("sSLG29");
                    case "sSLG30":
                        return checkSceneLog("s751_2") && !checkSceneLog("sSLG30");
                    // s755_0 needs four logged ids, taken from both the "s75x" and "ue" ranges.
                    case "s755_0":
                        return checkSceneLog("s752_1") && checkSceneLog("s753_2") && checkSceneLog("s754_1") && checkSceneLog("ue55_1") && !checkSceneLog("s755_0");
                    // s901_0 opens only after "sendf" is logged.
                    case "s901_0":
                        return checkSceneLog("sendf") && !checkSceneLog("s901_0");
                    // Because of the parentheses, any of the three listed ids returns true on its
                    // own. The not-yet-logged test applies only to the "sSLG62" alternative. The
                    // seen-once check above has already returned false when "send" itself is
                    // logged.
                    case "send":
                        return checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed") || checkSceneLog("s507_9ed") || (checkSceneLog("sSLG62") && !checkSceneLog("send"));
                    // sSLG51 starts a strict chain that opens once "sd000" is logged.
                    case "sSLG51":
                        return checkSceneLog("sd000") && !checkSceneLog("sSLG51");
                    // Each sSLG52 to sSLG70 case requires the previous number to be logged. For
                    // example, sSLG53 needs "sSLG52", so the chain can only be offered one step at
                    // a time, in order.
                    case "sSLG52":
                        return checkSceneLog("sSLG51") && !checkSceneLog("sSLG52");
                    case "sSLG53":
                        return checkSceneLog("sSLG52") && !checkSceneLog("sSLG53");
                    case "sSLG54":
                        return checkSceneLog("sSLG53") && !checkSceneLog("sSLG54");
                    case "sSLG55":
                        return checkSceneLog("sSLG54") && !checkSceneLog("sSLG55");
                    case "sSLG56":
                        return checkSceneLog("sSLG55") && !checkSceneLog("sSLG56");
                    case "sSLG57":
                        return checkSceneLog("sSLG56") && !checkSceneLog("sSLG57");
                    case "sSLG58":
                        return checkSceneLog("sSLG57") && !checkSceneLog("sSLG58");
                    case "sSLG59":
                        return checkSceneLog("sSLG58") && !checkSceneLog("sSLG59");
                    case "sSLG60":
                        return checkSceneLog("sSLG59") && !checkSceneLog("sSLG60");
                    case "sSLG61":
                        return checkSceneLog("sSLG60") && !checkSceneLog("sSLG61");
                    // sSLG62 sits in the middle of this chain and is also the last alternative
                    // that makes "send" available.
                    case "sSLG62":
                        return checkSceneLog("sSLG61") && !checkSceneLog("sSLG62");
                    case "sSLG63":
                        return checkSceneLog("sSLG62") && !checkSceneLog("sSLG63");
                    case "sSLG64":
                        return checkSceneLog("sSLG63") && !checkSceneLog("sSLG64");
                    case "sSLG65":
                        return checkSceneLog("sSLG64") && !checkSceneLog("sSLG65");
                    case "sSLG66":
                        return checkSceneLog("sSLG65") && !checkSceneLog("sSLG66");
                    case "sSLG67":
                        return checkSceneLog("sSLG66") && !checkSceneLog("sSLG67");
                    case "sSLG68":
                        return checkSceneLog("sSLG67") && !checkSceneLog("sSLG68");
                    case "sSLG69":
                        return checkSceneLog("sSLG68") && !checkSceneLog("sSLG69");
                    case "sSLG70":
                        return checkSceneLog("sSLG69") && !checkSceneLog("sSLG70");
                    // Story ids not named here are not rejected. Control leaves the if/else and
                    // reaches the final return true, so such an entry is offered as long as it is
                    // unlogged and its preScenario matches.
                    default:
                        break;
                }
            }
            else
            {
                // Every prefix other than "s", "u" and "t" is settled on this line.
                if (prefix != "u" && prefix != "t")
                {
                    // Of those prefixes, only the exact display "osystem" can be true, and only
                    // until "sendroot" is logged. Any other "o" id, or any other first letter,
                    // returns false.
                    return prefix == "o" && missionDataSet.display == "osystem" && !checkSceneLog("sendroot");
                }
                // Second character of display, used as the heroine key. For example "ua15_0hed"
                // gives "a" and "tvBTL51" gives "v".
                string unitAdvId = missionDataSet.display[1].ToString();
                // List.Find returns the first record whose SetStatusData(0).advId equals that key,
                // skipping null slots. It returns null when no record matches.
                DataSet.HeroineData heroineData = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == unitAdvId);
                // Both the openIndeviScenario flag and a matching heroine record are required. If
                // either is missing, no "u" or "t" entry is offered.
                if (!_Flg.ContainsKey("openIndeviScenario") || heroineData == null)
                {
                    return false;
                }
                // The cast requires the flag value to be a bool. When the flag is false, only the
                // ending entries listed below can be offered, and only once the story has reached
                // "sendroot".
                if (!(bool)_Flg["openIndeviScenario"])
                {
                    // Any other story position while the flag is false hides every "u" and "t"
                    // entry.
                    if (s == "sendroot")
                    {

                        // Here preScenario is compared with this heroine's lastScenario, not with
                        // the main story position used in the "s" branch.
                        if (0 < missionDataSet.preScenario.Length)
                        {
                            string preScenario = missionDataSet.preScenario;
                            if (preScenario != heroineData.lastScenario)
                            {
                                return false;
                            }
                        }
                        // Trimmed switch holding only the ending cases. Each expression is
                        // identical to the case of the same name in the later switch, so a change
                        // to one copy does not affect the other.
                        switch (missionDataSet.display.Trim())
                        {
                            case "ua15_0hed":
                                // Example: "s806_0ed" and "ua14_0h" logged with love 5 and "sendf"
                                // not logged gives true. The same log with love 4 gives false.
                                return checkSceneLog("s806_0ed") && checkSceneLog("ua14_0h") && heroineData.love >= 5 && !checkSceneLog("ua15_0hed") && !checkSceneLog("sendf");
                            case "ua59_0hed":
                                return checkSceneLog("s859_0ed") && checkSceneLog("ua58_0") && heroineData.love >= 5 && !checkSceneLog("ua59_0hed") && !checkSceneLog("sendf");
                            case "ub15_0hed":
                                // ub15_0hed accepts either "s806_0ed" or "s859_0ed" as the ending
                                // marker. ua15_0hed and ua59_0hed each require one particular
                                // marker.
                                return checkSceneLog("ub14_0") && (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && !checkSceneLog("ub15_0hed") && !checkSceneLog("sendf");
                            case "ub60_0hed":
                                return checkSceneLog("ub59_0") && (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && !checkSceneLog("ub60_0hed") && !checkSceneLog("sendf");
                            case "uc15_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("uc14_0") && !checkSceneLog("uc15_0hed") && !checkSceneLog("sendf");
                            case "uc60_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("uc59_0") && !checkSceneLog("uc60_0hed") && !checkSceneLog("sendf");
                            case "ud15_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("ud14_0") && !checkSceneLog("ud15_0hed") && !checkSceneLog("sendf");
                            case "ud60_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("ud59_0") && !checkSceneLog("ud60_0hed") && !checkSceneLog("sendf");
                            case "ue17_0hed":
                                // The ue, uh, ui and uj endings use a love threshold of 4 and a
                                // single ending marker, instead of the threshold of 5 used by the
                                // a to d, f and g endings.
                                return checkSceneLog("ue16_0") && checkSceneLog("s806_0ed") && heroineData.love >= 4 && !checkSceneLog("ue17_0hed") && !checkSceneLog("sendf");
                            case "ue60_0hed":
                                return checkSceneLog("ue59_0") && checkSceneLog("s859_0ed") && heroineData.love >= 4 && !checkSceneLog("ue60_0hed") && !checkSceneLog("sendf");
                            case "uf15_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("uf14_0") && !checkSceneLog("uf15_0hed") && !checkSceneLog("sendf");
                            case "uf60_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("uf59_0") && !checkSceneLog("uf60_0hed") && !checkSceneLog("sendf");
                            case "ug15_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("ug14_0") && !checkSceneLog("ug15_0hed") && !checkSceneLog("sendf");
                            case "ug60_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("ug59_0") && !checkSceneLog("ug60_0hed") && !checkSceneLog("sendf");
                            case "uh58_0hed":
                                return checkSceneLog("uh57_0") && checkSceneLog("s806_0ed") && heroineData.love >= 4 && !checkSceneLog("uh58_0hed") && !checkSceneLog("sendf");
                            case "uh15_0hed":
                                return checkSceneLog("uh14_1") && checkSceneLog("s859_0ed") && heroineData.love >= 4 && !checkSceneLog("uh15_0hed") && !checkSceneLog("sendf");
                            case "ui14_0hed":
                                return checkSceneLog("ui12_0h") && checkSceneLog("s806_0ed") && heroineData.love >= 4 && !checkSceneLog("ui14_0hed") && !checkSceneLog("sendf");
                            case "uj52_0hed":
                                return checkSceneLog("uj51_0") && checkSceneLog("s806_0ed") && heroineData.love >= 4 && !checkSceneLog("uj52_0hed") && !checkSceneLog("sendf");
                            case "uw04_0hed":
                                // The uw04_0hed ending needs seven route ids and "s859_0ed"
                                // logged. Its numeric gate is the save-wide chaos value of at
                                // least 50, read from UserDataSet.Save rather than from a heroine
                                // record.
                                return (checkSceneLog("ua58_0") && checkSceneLog("ue59_0") && checkSceneLog("uh14_1") && checkSceneLog("uj23_0") && checkSceneLog("un04_0") && checkSceneLog("uw02_0h") && checkSceneLog("uw03_0h") && checkSceneLog("s859_0ed") && UserDataSet.Save.gameData.chaos >= 50 && !checkSceneLog("uw04_0hed") && !checkSceneLog("sendf"));
                            default:
                                // Any other id is hidden while the flag is false, including ids
                                // that the later switch would accept.
                                return false;
                        }
                    }
                    // The flag is false and the story is not at "sendroot", so nothing is offered.
                    return false;
                }
                else
                {
                    // When the flag is true, the heroine record must also allow selection.
                    // Otherwise every entry keyed to that heroine is hidden.
                    if (!heroineData.scenarioSelectable)
                    {
                        return false;
                    }
                    // Reads .Length, so openScenario must not be null. An empty value means the
                    // entry has no opening requirement.
                    string openScenario = missionDataSet.openScenario;
                    if (0 < missionDataSet.openScenario.Length)
                    {
                        // A non-empty openScenario must already be in the scene log, for example a
                        // prior scene that unlocks this entry.
                        if (!checkSceneLog(openScenario))
                        {
                            return false;
                        }
                    }
                    // Looks up the heroine records keyed "a" to "k" in the same way as the main
                    // lookup. The ue15_0 case reads heroineData12, the "k" record, instead of the
                    // record picked by the display's second character.
                    DataSet.HeroineData heroineData2 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "a");
                    DataSet.HeroineData heroineData3 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "b");
                    DataSet.HeroineData heroineData4 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "c");
                    DataSet.HeroineData heroineData5 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "d");
                    DataSet.HeroineData heroineData6 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "e");
                    DataSet.HeroineData heroineData7 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "f");
                    DataSet.HeroineData heroineData8 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "g");
                    DataSet.HeroineData heroineData9 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "h");
                    DataSet.HeroineData heroineData10 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "i");
                    DataSet.HeroineData heroineData11 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "j");
                    DataSet.HeroineData heroineData12 = _userData.heroineData.Find((DataSet.HeroineData a) => a != null && a.SetStatusData(0).advId == "k");
                    DataSet.HeroineData heroineData13 = new DataSet.HeroineData();
                    // prefix is already known to be "u" or "t" at this point, so this block always
                    // runs.
                    if (prefix == "u" || prefix == "t")
                    {
                        // The same heroine lastScenario requirement as on the "sendroot" path, now
                        // applied to every id in the switch below.
                        if (0 < missionDataSet.preScenario.Length)
                        {
                            string preScenario = missionDataSet.preScenario;
                            if (preScenario != heroineData.lastScenario)
                            {
                                return false;
                            }
                        }
                        // This switch uses the untrimmed display, unlike the two switches above.
                        switch (missionDataSet.display)
                        {
                            case "tv290_0":
                                // tv290_0 needs "s205_2" logged. It closes once "s501_0",
                                // "uf05_0h" or its own id is logged.
                                return checkSceneLog("s205_2") && !checkSceneLog("s501_0") && !checkSceneLog("uf05_0h") && !checkSceneLog("tv290_0");
                            case "tv390_0":
                                // tv390_0 and tv490_0 follow the same shape, keyed to "s305_0" and
                                // "s405_0", without the extra "uf" exclusion.
                                return checkSceneLog("s305_0") && !checkSceneLog("s501_0") && !checkSceneLog("tv390_0");
                            case "tv490_0":
                                return checkSceneLog("s405_0") && !checkSceneLog("s501_0") && !checkSceneLog("tv490_0");
                            case "tvBTL51":
                                // Each tvBTL51 to tvBTL63 case opens on its own trigger id. It
                                // closes once either ending marker, "s806_0ed" or "s859_0ed", is
                                // logged, or once its own id is.
                                return checkSceneLog("ua02_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL51");
                            case "tvBTL52":
                                return checkSceneLog("ub07_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL52");
                            case "tvBTL53":
                                return checkSceneLog("uf07_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL53");
                            case "tvBTL54":
                                return checkSceneLog("uc07_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL54");
                            case "tvBTL55":
                                return checkSceneLog("ug07_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL55");
                            case "tvBTL56":
                                return checkSceneLog("ud07_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL56");
                            case "tvBTL57":
                                return checkSceneLog("s508_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL57");
                            case "tvBTL58":
                                return checkSceneLog("ue14_0h") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL58");
                            case "tvBTL59":
                                return checkSceneLog("uh12_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL59");
                            case "tvBTL60":
                                return checkSceneLog("un02_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL60");
                            case "tvBTL61":
                                return checkSceneLog("s802_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL61");
                            case "tvBTL62":
                                return checkSceneLog("s803_3") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL62");
                            case "tvBTL63":
                                return checkSceneLog("s854_1") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL63");
                            case "tvBTL64":
                                // tvBTL64 and tvBTL65 both open once "s0305_0" is logged and close
                                // on the ending markers.
                                return checkSceneLog("s0305_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL64");
                            case "tvBTL65":
                                return checkSceneLog("s0305_0") && !checkSceneLog("s806_0ed") && !checkSceneLog("s859_0ed") && !checkSceneLog("tvBTL65");
                            case "tvBTL66":
                                // tvBTL66 to tvBTL70 also open on "s0305_0", but they close once
                                // "s501_0" is logged instead of on the ending markers.
                                return checkSceneLog("s0305_0") && !checkSceneLog("s501_0") && !checkSceneLog("tvBTL66");
                            case "tvBTL67":
                                return checkSceneLog("s0305_0") && !checkSceneLog("s501_0") && !checkSceneLog("tvBTL67");
                            case "tvBTL68":
                                return checkSceneLog("s0305_0") && !checkSceneLog("s501_0") && !checkSceneLog("tvBTL68");
                            case "tvBTL69":
                                return checkSceneLog("s0305_0") && !checkSceneLog("s501_0") && !checkSceneLog("tvBTL69");
                            case "tvBTL70":
                                return checkSceneLog("s0305_0") && !checkSceneLog("s501_0") && !checkSceneLog("tvBTL70");
                            case "ua02_0":
                                // The recurring guard (!s403_2 || s405_0) blocks an entry while
                                // "s403_2" is logged and "s405_0" is not. For example, with
                                // "s403_2" logged, ua02_0 stays hidden until "s405_0" is logged
                                // too.
                                return !checkSceneLog("s501_0") && checkSceneLog("ua01_0h") && (checkSceneLog("s201_1") || checkSceneLog("s302_0") || checkSceneLog("s401_2")) && (!checkSceneLog("s403_2") || checkSceneLog("s405_0")) && !checkSceneLog("ua02_0");
                            case "ua03_0h":
                                return !checkSceneLog("s501_0") && checkSceneLog("ua02_0") && (checkSceneLog("s202_2") || checkSceneLog("s302_0") || checkSceneLog("s402_1")) && (!checkSceneLog("s403_2") || checkSceneLog("s405_0")) && !checkSceneLog("ua03_0h");
                            case "ua04_0":
                                return !checkSceneLog("s501_0") && checkSceneLog("ua03_0h") && (checkSceneLog("s203_1") || checkSceneLog("s303_1") || checkSceneLog("s402_2")) && (!checkSceneLog("s403_2") || checkSceneLog("s405_0")) && !checkSceneLog("ua04_0");
                            case "ua05_0h":
                                // ua05_0h additionally needs "ui04_0", which links this route to
                                // the ui04_0 chaos-plus-law gate below.
                                return !checkSceneLog("s501_0") && checkSceneLog("ua04_0") && (checkSceneLog("s204_1") || checkSceneLog("s303_1") || checkSceneLog("s403_2")) && (!checkSceneLog("s403_2") || checkSceneLog("s405_0")) && checkSceneLog("ui04_0") && !checkSceneLog("ua05_0h");
                            case "ua06_0":
                                return !checkSceneLog("s501_0") && checkSceneLog("ua05_0h") && (checkSceneLog("s205_2") || checkSceneLog("s305_0") || checkSceneLog("s405_0")) && (!checkSceneLog("s403_2") || checkSceneLog("s405_0")) && !checkSceneLog("ua06_0");
                            case "ua07_0h":
                                // ua07_0h and ua08_0 drop the three-way story alternative and need
                                // a specific "ui" id instead, "ui05_3" and "ui06_0" respectively.
                                return !checkSceneLog("s501_0") && checkSceneLog("ua06_0") && checkSceneLog("ui05_3") && (!checkSceneLog("s403_2") || checkSceneLog("s405_0")) && !checkSceneLog("ua07_0h");
                            case "ua08_0":
                                return !checkSceneLog("s501_0") && checkSceneLog("ua07_0h") && checkSceneLog("ui06_0") && (!checkSceneLog("s403_2") || checkSceneLog("s405_0")) && !checkSceneLog("ua08_0");
                            case "ua11_0":
                                // ua11_0 and ua51_0 form a fork. ua11_0 needs love of at least 3
                                // and "ua51_0" unlogged, while ua51_0 has no love threshold and
                                // needs "ua11_0" unlogged, so once either is logged the other is
                                // withdrawn.
                                return checkSceneLog("ui06_0") && checkSceneLog("ua08_0") && checkSceneLog("s601_0") && !checkSceneLog("s603_0") && heroineData.love >= 3 && !checkSceneLog("ua11_0") && !checkSceneLog("ua51_0");
                            case "ua12_0":
                                // ua12_0 to ua14_0h are each offered only between two main story
                                // ids. For example, ua13_0 needs "s802_0" logged and "s802_1" not
                                // logged.
                                return checkSceneLog("ua11_0") && checkSceneLog("s701_0") && !checkSceneLog("s801_0") && !checkSceneLog("ua12_0");
                            case "ua13_0":
                                return checkSceneLog("ua12_0") && checkSceneLog("s802_0") && !checkSceneLog("s802_1") && !checkSceneLog("ua13_0");
                            case "ua14_0h":
                                return checkSceneLog("ua13_0") && checkSceneLog("s803_3") && !checkSceneLog("s804_0") && !checkSceneLog("ua14_0h");
                            case "ua15_0hed":
                                // Same expression as the ua15_0hed case on the "sendroot" path.
                                return checkSceneLog("s806_0ed") && checkSceneLog("ua14_0h") && heroineData.love >= 5 && !checkSceneLog("ua15_0hed") && !checkSceneLog("sendf");
                            case "ua51_0":
                                return checkSceneLog("ua08_0") && checkSceneLog("s601_0") && !checkSceneLog("s603_0") && !checkSceneLog("ua11_0") && !checkSceneLog("ua51_0");
                            case "ua53_0":
                                // ua53_0 to ua58_0 form a chain. Each step needs the previous id
                                // and a story window bounded by the "s65x", "s75x" and "s85x" ids.
                                return checkSceneLog("s601_0") && !checkSceneLog("s652_0") && checkSceneLog("ua52_1") && !checkSceneLog("ua53_0");
                            case "ua54_0h":
                                return checkSceneLog("s653_1") && checkSceneLog("s655_0") && checkSceneLog("ua53_0") && !checkSceneLog("ua54_0h");
                            case "ua55_0h":
                                return checkSceneLog("s751_0") && !checkSceneLog("s854_1") && checkSceneLog("ue55_1") && checkSceneLog("ua54_0h") && !checkSceneLog("ua55_0h");
                            case "ua56_0":
                                return checkSceneLog("s751_0") && !checkSceneLog("s854_1") && checkSceneLog("ue55_1") && checkSceneLog("ua55_0h") && !checkSceneLog("ua56_0");
                            case "ua57_0h":
                                return checkSceneLog("s851_0") && !checkSceneLog("s854_1") && checkSceneLog("ua56_0") && !checkSceneLog("ua57_0h");
                            case "ua58_0":
                                return checkSceneLog("s854_1") && !checkSceneLog("s855_0") && checkSceneLog("ue55_1") && checkSceneLog("ua57_0h") && !checkSceneLog("ua58_0");
                            case "ua59_0hed":
                                // Same expression as the ua59_0hed case on the "sendroot" path.
                                return checkSceneLog("s859_0ed") && checkSceneLog("ua58_0") && heroineData.love >= 5 && !checkSceneLog("ua59_0hed") && !checkSceneLog("sendf");
                            case "ub02_0h":
                                // ub02_0h opens after "s205_2" and closes once "s601_0" is logged.
                                return checkSceneLog("s205_2") && !checkSceneLog("s601_0") && checkSceneLog("ub01_0h") && !checkSceneLog("ub02_0h");
                            case "ub04_0":
                                // ub04_0 to ub07_0 form a strict chain. Each needs the previous id
                                // and closes for good once "s603_0" is logged.
                                return !checkSceneLog("s603_0") && checkSceneLog("ub03_0") && !checkSceneLog("ub04_0");
                            case "ub05_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("ub04_0") && !checkSceneLog("ub05_0");
                            case "ub06_0h":
                                return !checkSceneLog("s603_0") && checkSceneLog("ub05_0") && !checkSceneLog("ub06_0h");
                            case "ub07_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("ub06_0h") && !checkSceneLog("ub07_0");
                            case "ub11_0":
                                // ub11_0 and ub51_0 form a fork with the same shape as ua11_0 and
                                // ua51_0: love of at least 3 on one side, no threshold on the
                                // other, and mutual exclusion by id.
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ub07_0") && heroineData.love >= 3 && !checkSceneLog("ub51_0") && !checkSceneLog("ub11_0");
                            case "ub12_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ub11_0") && checkSceneLog("ui06_0") && !checkSceneLog("ub12_0");
                            case "ub13_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ub12_0") && !checkSceneLog("ub13_0h");
                            case "ub14_0":
                                // ub14_0 accepts either story route, via "s803_3" or "s854_1", and
                                // closes once either "s804_0" or "s855_0" is logged.
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s803_3") || checkSceneLog("s854_1")) && checkSceneLog("ub13_0h") && !checkSceneLog("ub14_0");
                            case "ub15_0hed":
                                return checkSceneLog("ub14_0") && (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && !checkSceneLog("ub15_0hed") && !checkSceneLog("sendf");
                            case "ub51_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ub07_0") && !checkSceneLog("ub11_0") && !checkSceneLog("ub51_0");
                            case "ub53_0":
                                // ub53_0 to ub59_0 continue the ub51_0 side of the fork, with the
                                // same "s801_0" and "s851_0" closing ids and "s508_0" gates.
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ub52_0h") && checkSceneLog("ui06_0") && !checkSceneLog("ub53_0");
                            case "ub55_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ub54_0h") && checkSceneLog("s508_0") && !checkSceneLog("ub55_0");
                            case "ub57_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ub56_0h") && checkSceneLog("s508_0") && !checkSceneLog("ub57_0");
                            case "ub58_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && (checkSceneLog("s701_0") || checkSceneLog("s751_0")) && checkSceneLog("ub57_0") && !checkSceneLog("ub58_0h");
                            case "ub59_0":
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s803_3") || checkSceneLog("s854_1")) && checkSceneLog("ub58_0h") && !checkSceneLog("ub59_0");
                            case "ub60_0hed":
                                return checkSceneLog("ub59_0") && (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && !checkSceneLog("ub60_0hed") && !checkSceneLog("sendf");
                            case "uc02_0":
                                // The uc cases repeat the ub shape: an opening gated by "s305_0",
                                // a chain that closes on "s603_0", the uc11_0 and uc51_0 fork, and
                                // route-dependent late steps.
                                return checkSceneLog("s305_0") && !checkSceneLog("s601_0") && checkSceneLog("uc01_0h") && !checkSceneLog("uc02_0");
                            case "uc04_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("uc03_0h") && !checkSceneLog("uc04_0");
                            case "uc05_0h":
                                return !checkSceneLog("s603_0") && checkSceneLog("uc04_0") && !checkSceneLog("uc05_0h");
                            case "uc06_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("uc05_0h") && !checkSceneLog("uc06_0");
                            case "uc07_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("uc06_0") && !checkSceneLog("uc07_0");
                            case "uc11_0":
                                // Love of at least 3 selects uc11_0. For example, with love 2 only
                                // uc51_0 can be offered after "uc07_0".
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("uc07_0") && heroineData.love >= 3 && !checkSceneLog("uc51_0") && !checkSceneLog("uc11_0");
                            case "uc12_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ui06_0") && checkSceneLog("uc11_0") && !checkSceneLog("uc12_0");
                            case "uc13_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("uc12_0") && !checkSceneLog("uc13_0h");
                            case "uc14_0":
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s803_3") || checkSceneLog("s854_1")) && checkSceneLog("uc13_0h") && !checkSceneLog("uc14_0");
                            case "uc15_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("uc14_0") && !checkSceneLog("uc15_0hed") && !checkSceneLog("sendf");
                            case "uc51_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("uc07_0") && !checkSceneLog("uc11_0") && !checkSceneLog("uc51_0");
                            case "uc53_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ui06_0") && checkSceneLog("uc52_0h") && !checkSceneLog("uc53_0");
                            case "uc55_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("uc54_0h") && checkSceneLog("s508_0") && !checkSceneLog("uc55_0");
                            case "uc56_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("s508_0") && checkSceneLog("uc55_0") && !checkSceneLog("uc56_0h");
                            case "uc57_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("s508_0") && checkSceneLog("uc56_0h") && !checkSceneLog("uc57_0");
                            case "uc59_0":
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s803_3") || checkSceneLog("s854_1")) && checkSceneLog("uc58_0h") && !checkSceneLog("uc59_0");
                            case "uc60_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("uc59_0") && !checkSceneLog("uc60_0hed") && !checkSceneLog("sendf");
                            case "ud02_0":
                                // The ud cases repeat the same shape, with the opening gated by
                                // "s405_0".
                                return checkSceneLog("s405_0") && !checkSceneLog("s601_0") && checkSceneLog("ud01_0h") && !checkSceneLog("ud02_0");
                            case "ud04_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("ud03_0h") && !checkSceneLog("ud04_0");
                            case "ud05_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("ud04_0") && !checkSceneLog("ud05_0");
                            case "ud06_0h":
                                return !checkSceneLog("s603_0") && checkSceneLog("ud05_0") && !checkSceneLog("ud06_0h");
                            case "ud07_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("ud06_0h") && !checkSceneLog("ud07_0");
                            case "ud11_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ud07_0") && heroineData.love >= 3 && !checkSceneLog("ud51_0") && !checkSceneLog("ud11_0");
                            case "ud12_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ui06_0") && checkSceneLog("ud11_0") && !checkSceneLog("ud12_0");
                            case "ud13_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ud12_0") && !checkSceneLog("ud13_0h");
                            case "ud14_0":
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s803_3") || checkSceneLog("s854_1")) && checkSceneLog("ud13_0h") && !checkSceneLog("ud14_0");
                            case "ud15_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("ud14_0") && !checkSceneLog("ud15_0hed") && !checkSceneLog("sendf");
                            case "ud51_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ud07_0") && !checkSceneLog("ud11_0") && !checkSceneLog("ud51_0");
                            case "ud53_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ui06_0") && checkSceneLog("ud52_0h") && !checkSceneLog("ud53_0");
                            case "ud55_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("s508_0") && checkSceneLog("ud54_0h") && !checkSceneLog("ud55_0h");
                            case "ud56_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("s508_0") && checkSceneLog("ud55_0h") && !checkSceneLog("ud56_0");
                            case "ud57_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("s508_0") && checkSceneLog("ud56_0") && !checkSceneLog("ud57_0h");
                            case "ud58_0":
                                // ud58_0 accepts "s754_0" as an alternative to "s701_0", unlike
                                // the sibling cases, which accept "s751_0".
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s701_0") || checkSceneLog("s754_0")) && checkSceneLog("ud57_0h") && !checkSceneLog("ud58_0");
                            case "ud59_0":
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s803_3") || checkSceneLog("s854_1")) && checkSceneLog("ud58_0") && !checkSceneLog("ud59_0");
                            case "ud60_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("ud59_0") && !checkSceneLog("ud60_0hed") && !checkSceneLog("sendf");
                            case "ue01_0":
                                // ue01_0 and ue02_0h are offered only before "s501_0" is logged
                                // and depend on the ui04_0 and ui05_3 progress.
                                return checkSceneLog("ui04_0") && !checkSceneLog("s501_0") && !checkSceneLog("ue01_0");
                            case "ue02_0h":
                                return checkSceneLog("ue01_0") && checkSceneLog("ui05_3") && !checkSceneLog("s501_0") && !checkSceneLog("ue02_0h");
                            case "ue03_0":
                                // ue03_0 and uh01_0 exclude each other. Each requires the other's
                                // id to be unlogged, so whichever is logged first closes the
                                // other.
                                return checkSceneLog("s501_0") && checkSceneLog("ui06_0") && !checkSceneLog("uh01_0") && !checkSceneLog("s501_1") && !checkSceneLog("ue03_0");
                            case "ue12_0h":
                                return checkSceneLog("s701_0") && !checkSceneLog("s801_0") && checkSceneLog("ue02_0h") && !checkSceneLog("ue12_0h");
                            case "ue13_0":
                                return checkSceneLog("s701_0") && !checkSceneLog("s801_0") && checkSceneLog("ue11_0") && !checkSceneLog("ue13_0");
                            case "ue14_0h":
                                return checkSceneLog("s702_1") && !checkSceneLog("s801_0") && checkSceneLog("ue13_0") && !checkSceneLog("ue14_0h");
                            case "ue15_0":
                                // ue15_0 checks love on the "k" record, heroineData12, at a
                                // threshold of 2, and not on the "e" record picked by the display.
                                // A missing "k" record makes this read throw.
                                return checkSceneLog("s801_0") && !checkSceneLog("s801_2") && heroineData12.love >= 2 && !checkSceneLog("ue15_0");
                            case "ue16_0":
                                return checkSceneLog("s802_0") && !checkSceneLog("s802_1") && checkSceneLog("ue14_0h") && !checkSceneLog("ue16_0");
                            case "ue17_0hed":
                                return checkSceneLog("ue16_0") && checkSceneLog("s806_0ed") && heroineData.love >= 4 && !checkSceneLog("ue17_0hed") && !checkSceneLog("sendf");
                            case "ue53_0":
                                return checkSceneLog("s751_2") && checkSceneLog("ue52_0h") && !checkSceneLog("ue53_0");
                            case "ue54_0":
                                return (checkSceneLog("s752_1") || checkSceneLog("s753_2") || checkSceneLog("s754_1")) && checkSceneLog("ue53_0") && !checkSceneLog("ue54_0");
                            case "ue55_0h":
                                // ue55_0h is offered only between "s753_2" and "s755_0".
                                return checkSceneLog("s753_2") && !checkSceneLog("s755_0") && checkSceneLog("ue54_0") && !checkSceneLog("ue55_0h");
                            case "ue56_0h":
                                return checkSceneLog("s755_0") && !checkSceneLog("s854_1") && checkSceneLog("ue55_1") && !checkSceneLog("ue56_0h");
                            case "ue57_0":
                                return checkSceneLog("s851_0") && !checkSceneLog("s854_1") && checkSceneLog("ue56_0h") && !checkSceneLog("ue57_0");
                            case "ue59_0":
                                return checkSceneLog("s854_1") && !checkSceneLog("s855_0") && checkSceneLog("ue58_0h") && !checkSceneLog("ue59_0");
                            case "ue60_0hed":
                                // Same expression as the ue60_0hed case on the "sendroot" path.
                                return checkSceneLog("ue59_0") && checkSceneLog("s859_0ed") && heroineData.love >= 4 && !checkSceneLog("ue60_0hed") && !checkSceneLog("sendf");
                            case "uf02_0":
                                // The uf cases repeat the ub shape, with the opening gated by
                                // "s205_2".
                                return checkSceneLog("s205_2") && !checkSceneLog("s601_0") && checkSceneLog("uf01_0h") && !checkSceneLog("uf02_0");
                            case "uf04_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("uf03_0h") && !checkSceneLog("uf04_0");
                            case "uf05_0h":
                                return !checkSceneLog("s603_0") && checkSceneLog("uf04_0") && !checkSceneLog("uf05_0h");
                            case "uf06_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("uf05_0h") && !checkSceneLog("uf06_0");
                            case "uf07_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("uf06_0") && !checkSceneLog("uf07_0");
                            case "uf11_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("uf07_0") && heroineData.love >= 3 && !checkSceneLog("uf51_0") && !checkSceneLog("uf11_0");
                            case "uf12_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ui06_0") && checkSceneLog("uf11_0") && !checkSceneLog("uf12_0");
                            case "uf13_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("uf12_0") && !checkSceneLog("uf13_0h");
                            case "uf14_0":
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s803_3") || checkSceneLog("s854_1")) && checkSceneLog("uf13_0h") && !checkSceneLog("uf14_0");
                            case "uf15_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("uf14_0") && !checkSceneLog("uf15_0hed") && !checkSceneLog("sendf");
                            case "uf51_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("uf07_0") && !checkSceneLog("uf11_0") && !checkSceneLog("uf51_0");
                            case "uf53_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ui06_0") && checkSceneLog("uf52_0h") && !checkSceneLog("uf53_0");
                            case "uf55_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("s508_0") && checkSceneLog("uf54_0h") && !checkSceneLog("uf55_0h");
                            case "uf56_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("s508_0") && checkSceneLog("uf55_0h") && !checkSceneLog("uf56_0");
                            // uf58_0 depends on "uf57_0h" and either "s701_0" or "s751_0" before
                            // the late "s80x"/"s85x" window.
                            case "uf58_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && (checkSceneLog("s701_0") || checkSceneLog("s751_0")) && checkSceneLog("uf57_0h") && !checkSceneLog("uf58_0");
                            case "uf59_0":
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s803_3") || checkSceneLog("s854_1")) && checkSceneLog("uf58_0") && !checkSceneLog("uf59_0");
                            case "uf60_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("uf59_0") && !checkSceneLog("uf60_0hed") && !checkSceneLog("sendf");
                            case "ug02_0":
                                // The ug cases repeat the uc shape, with the opening gated by
                                // "s305_0".
                                return checkSceneLog("s305_0") && !checkSceneLog("s601_0") && checkSceneLog("ug01_0h") && !checkSceneLog("ug02_0");
                            case "ug04_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("ug03_0h") && !checkSceneLog("ug04_0");
                            case "ug05_0h":
                                return !checkSceneLog("s603_0") && checkSceneLog("ug04_0") && !checkSceneLog("ug05_0h");
                            case "ug06_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("ug05_0h") && !checkSceneLog("ug06_0");
                            case "ug07_0":
                                return !checkSceneLog("s603_0") && checkSceneLog("ug06_0") && !checkSceneLog("ug07_0");
                            case "ug11_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && heroineData.love >= 3 && checkSceneLog("ug07_0") && !checkSceneLog("ug51_0") && !checkSceneLog("ug11_0");
                            case "ug12_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ui06_0") && checkSceneLog("ug11_0") && !checkSceneLog("ug12_0");
                            case "ug13_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ug12_0") && !checkSceneLog("ug13_0h");
                            case "ug14_0":
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s803_3") || checkSceneLog("s854_1")) && checkSceneLog("ug13_0h") && !checkSceneLog("ug14_0");
                            case "ug15_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("ug14_0") && !checkSceneLog("ug15_0hed") && !checkSceneLog("sendf");
                            case "ug51_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ug07_0") && !checkSceneLog("ug11_0") && !checkSceneLog("ug51_0");
                            case "ug53_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("ui06_0") && checkSceneLog("ug52_0h") && !checkSceneLog("ug53_0");
                            case "ug55_0":
                                // ug55_0 needs "ug54_1" logged, a different suffix from the "_0h"
                                // used by its siblings.
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("s508_0") && checkSceneLog("ug54_1") && !checkSceneLog("ug55_0");
                            case "ug56_0h":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && checkSceneLog("s508_0") && checkSceneLog("ug55_0") && !checkSceneLog("ug56_0h");
                            case "ug57_0":
                                return !checkSceneLog("s801_0") && !checkSceneLog("s851_0") && (checkSceneLog("s701_0") || checkSceneLog("s751_0")) && checkSceneLog("ug56_0h") && !checkSceneLog("ug57_0");
                            case "ug59_0":
                                return !checkSceneLog("s804_0") && !checkSceneLog("s855_0") && (checkSceneLog("s803_3") || checkSceneLog("s854_1")) && checkSceneLog("ug58_0h") && !checkSceneLog("ug59_0");
                            case "ug60_0hed":
                                return (checkSceneLog("s806_0ed") || checkSceneLog("s859_0ed")) && heroineData.love >= 5 && checkSceneLog("ug59_0") && !checkSceneLog("ug60_0hed") && !checkSceneLog("sendf");
                            case "uh01_0":
                                // uh01_0 is the mirror of ue03_0: "s501_0" and "ui06_0" logged,
                                // and neither "s501_1" nor "ue03_0" logged.
                                return checkSceneLog("s501_0") && checkSceneLog("ui06_0") && !checkSceneLog("s501_1") && !checkSceneLog("ue03_0") && !checkSceneLog("uh01_0");
                            case "uh11_0":
                                // uh11_0 to uh14_0 form a chain inside the "s753_2" to "s855_0"
                                // span of the story.
                                return checkSceneLog("uh02_0h") && checkSceneLog("s753_2") && !checkSceneLog("s851_0") && !checkSceneLog("uh11_0");
                            case "uh12_0":
                                return checkSceneLog("uh11_0") && checkSceneLog("s753_2") && checkSceneLog("ue55_1") && !checkSceneLog("s851_0") && !checkSceneLog("uh12_0");
                            case "uh13_0h":
                                return checkSceneLog("uh12_0") && checkSceneLog("s851_0") && !checkSceneLog("s855_0") && !checkSceneLog("uh13_0h");
                            case "uh14_0":
                                return checkSceneLog("uh13_0h") && checkSceneLog("s854_1") && !checkSceneLog("s855_0") && !checkSceneLog("uh14_0");
                            case "uh15_0hed":
                                return checkSceneLog("uh14_1") && checkSceneLog("s859_0ed") && heroineData.love >= 4 && !checkSceneLog("uh15_0hed") && !checkSceneLog("sendf");
                            case "uh52_0":
                                // uh52_0 accepts "s701_0" or "s703_1". uh53_0 requires both.
                                return checkSceneLog("uh51_0h") && (checkSceneLog("s701_0") || checkSceneLog("s703_1")) && !checkSceneLog("uh52_0");
                            case "uh53_0":
                                return checkSceneLog("uh52_0") && checkSceneLog("s701_0") && checkSceneLog("s703_1") && !checkSceneLog("uh53_0");
                            case "uh54_0h":
                                return checkSceneLog("uh53_0") && checkSceneLog("s701_0") && !checkSceneLog("s801_0") && !checkSceneLog("uh54_0h");
                            case "uh55_0h":
                                // uh55_0h and uh56_0 both open from "uh54_1", a different suffix
                                // from "uh54_0h".
                                return checkSceneLog("uh54_1") && checkSceneLog("s701_0") && !checkSceneLog("s801_0") && !checkSceneLog("uh55_0h");
                            case "uh56_0":
                                return checkSceneLog("uh54_1") && checkSceneLog("s802_0") && !checkSceneLog("s802_1") && !checkSceneLog("uh56_0");
                            case "uh57_0":
                                return checkSceneLog("uh56_2") && checkSceneLog("s803_3") && !checkSceneLog("s804_0") && !checkSceneLog("uh57_0");
                            case "uh58_0hed":
                                return checkSceneLog("uh57_0") && checkSceneLog("s806_0ed") && heroineData.love >= 4 && !checkSceneLog("uh58_0hed") && !checkSceneLog("sendf");
                            case "ui02_0":
                                // ui02_0 is hidden once "ui03_0h" is logged, and also while
                                // "s403_2" is logged, without the "s405_0" exception used
                                // elsewhere.
                                return checkSceneLog("ua02_0") && !checkSceneLog("ui03_0h") && !checkSceneLog("s403_2") && !checkSceneLog("ui02_0");
                            case "ui03_0h":
                                return checkSceneLog("ua04_0") && !checkSceneLog("s501_0") && !checkSceneLog("ui03_0h") && (!checkSceneLog("s403_2") || checkSceneLog("s405_0"));
                            case "ui04_0":
                                // ui04_0, ui05_0 and ui06_0 use thresholds of 10, 20 and 30 on the
                                // save-wide chaos plus law sum. For example, chaos 12 and law 9
                                // give 21, enough for ui05_0 but not for ui06_0.
                                return checkSceneLog("ua03_0h") && UserDataSet.Save.gameData.chaos + UserDataSet.Save.gameData.law >= 10 && !checkSceneLog("s501_0") && (!checkSceneLog("s403_2") || checkSceneLog("s405_0")) && !checkSceneLog("ui04_0");
                            case "ui05_0":
                                return checkSceneLog("ui04_0") && UserDataSet.Save.gameData.chaos + UserDataSet.Save.gameData.law >= 20 && (!checkSceneLog("s403_2") || checkSceneLog("s405_0")) && checkSceneLog("ua05_0h") && !checkSceneLog("s501_0") && !checkSceneLog("ui05_0");
                            case "ui06_0":
                                return (!checkSceneLog("s403_2") || checkSceneLog("s405_0")) && UserDataSet.Save.gameData.chaos + UserDataSet.Save.gameData.law >= 30 && checkSceneLog("ua07_0h") && !checkSceneLog("s501_0") && !checkSceneLog("ui06_0");
                            case "ui11_0":
                                // ui11_0 and ui12_0h are offered between "s701_0" and "s801_0", in
                                // that order.
                                return checkSceneLog("ui06_0") && checkSceneLog("s701_0") && !checkSceneLog("s801_0") && !checkSceneLog("ui11_0");
                            case "ui12_0h":
                                return checkSceneLog("ui11_0") && checkSceneLog("s701_0") && !checkSceneLog("s801_0") && !checkSceneLog("ui12_0h");
                            case "ui13_0":
                                // ui13_0 opens from "uw01_0h" inside the "s803_3" to "s804_0"
                                // window.
                                return checkSceneLog("uw01_0h") && checkSceneLog("s803_3") && !checkSceneLog("s804_0") && !checkSceneLog("ui13_0");
                            case "ui14_0hed":
                                return checkSceneLog("ui12_0h") && checkSceneLog("s806_0ed") && heroineData.love >= 4 && !checkSceneLog("ui14_0hed") && !checkSceneLog("sendf");
                            case "uj21_0":
                                // uj21_0 needs "ui05_1" logged and closes once "s501_0" is logged.
                                return checkSceneLog("ui05_1") && !checkSceneLog("s501_0") && !checkSceneLog("uj21_0");
                            case "uj22_0h":
                                return checkSceneLog("s752_1") && !checkSceneLog("s851_0") && !checkSceneLog("uj22_0h");
                            case "uj23_0":
                                return checkSceneLog("uj22_0h") && checkSceneLog("s851_0") && !checkSceneLog("s855_0") && !checkSceneLog("uj23_0");
                            case "uj51_0":
                                // uj51_0 needs "uj21_1h" and "ua11_0" logged, which ties it to the
                                // ua11_0 side of the ua fork.
                                return checkSceneLog("uj21_1h") && checkSceneLog("ua11_0") && checkSceneLog("s803_3") && !checkSceneLog("s804_0") && !checkSceneLog("uj51_0");
                            case "uj52_0hed":
                                return checkSceneLog("uj51_0") && checkSceneLog("s806_0ed") && heroineData.love >= 4 && !checkSceneLog("uj52_0hed") && !checkSceneLog("sendf");
                            case "un02_0":
                                // un02_0 to un04_0 form a chain. Each step is gated by a later
                                // story id and all close once "s855_0" is logged.
                                return checkSceneLog("un01_0h") && checkSceneLog("s754_2") && !checkSceneLog("s855_0") && !checkSceneLog("un02_0");
                            case "un03_0h":
                                return checkSceneLog("un02_0") && checkSceneLog("s851_0") && !checkSceneLog("s855_0") && !checkSceneLog("un03_0h");
                            case "un04_0":
                                return checkSceneLog("un03_0h") && checkSceneLog("s854_1") && !checkSceneLog("s855_0") && !checkSceneLog("un04_0");
                            case "uw01_0h":
                                // uw01_0h needs "ua12_0" and "ui12_0h", so it depends on two
                                // heroine routes at once.
                                return checkSceneLog("s704_1") && !checkSceneLog("s801_0") && checkSceneLog("ua12_0") && checkSceneLog("ui12_0h") && !checkSceneLog("uw01_0h");
                            case "uw02_0h":
                                // uw02_0h and uw03_0h each need late steps from several routes and
                                // are offered between "s851_0" and "s855_0".
                                return checkSceneLog("s851_0") && checkSceneLog("ua55_0h") && checkSceneLog("ub58_0h") && checkSceneLog("uc58_0h") && checkSceneLog("ud57_0h") && !checkSceneLog("s855_0") && !checkSceneLog("uw02_0h");
                            case "uw03_0h":
                                return checkSceneLog("uf57_0h") && checkSceneLog("ug58_0h") && checkSceneLog("s851_0") && !checkSceneLog("s855_0") && !checkSceneLog("uw03_0h");
                            case "uw04_0hed":
                                // Same expression as the uw04_0hed case on the "sendroot" path,
                                // including the chaos threshold of 50.
                                return checkSceneLog("ua58_0") && checkSceneLog("ue59_0") && checkSceneLog("uh14_1") && checkSceneLog("uj23_0") && checkSceneLog("un04_0") && checkSceneLog("uw02_0h") && checkSceneLog("uw03_0h") && checkSceneLog("s859_0ed") && UserDataSet.Save.gameData.chaos >= 50 && !checkSceneLog("uw04_0hed") && !checkSceneLog("sendf");
                            case "xc01_0":
                                // This case and the following "x" and "z" cases add a chapter
                                // window on _userData.gameData. For example, chapter 5 fails
                                // "chapter <= 4". Most of them also carry the guard (!s0404_3 ||
                                // s0501_2).
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG05") && !checkSceneLog("xc01_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc02_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG06") || checkSceneLog("sSLG11")) && checkSceneLog("xc01_0") && !checkSceneLog("xc02_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "zc04h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG06") || checkSceneLog("sSLG11")) && checkSceneLog("xc02_0") && !checkSceneLog("zc04h") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc03_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG07") || checkSceneLog("sSLG12")) && checkSceneLog("zc04h") && !checkSceneLog("xc03_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc04_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG08") || checkSceneLog("sSLG13")) && checkSceneLog("xf01_0") && checkSceneLog("xc03_0") && !checkSceneLog("xc04_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "zc05h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG09") || checkSceneLog("sSLG14")) && checkSceneLog("xh03_0") && checkSceneLog("xc04_0") && !checkSceneLog("zc05h") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc05_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG10") || checkSceneLog("sSLG15")) && checkSceneLog("xb04_0") && checkSceneLog("zc05h") && !checkSceneLog("xc05_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "zc06h":
                                // zc06h requires both "sSLG06" and "sSLG11", where the earlier
                                // xc02_0 and zc04h steps accepted either one.
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG06") && checkSceneLog("sSLG11") && checkSceneLog("xc05_0") && !checkSceneLog("zc06h") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc06_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG07") && checkSceneLog("sSLG12") && checkSceneLog("zc06h") && !checkSceneLog("xc06_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc07_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG08") && checkSceneLog("sSLG13") && checkSceneLog("xc06_0") && !checkSceneLog("xc07_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc11_0":
                                // xc11_0 needs love of at least 5 and zc08h needs love of at most
                                // 5. At love exactly 5 both thresholds pass, and the choice rests
                                // on each case requiring the other's id to be unlogged.
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG09") && checkSceneLog("sSLG14") && heroineData.love >= 5 && !checkSceneLog("zc08h") && !checkSceneLog("xc51_0") && checkSceneLog("xc07_0") && !checkSceneLog("xc11_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "zc07h":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") && checkSceneLog("sSLG15") && checkSceneLog("xc11_0") && !checkSceneLog("zc07h") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc12_0":
                                return _userData.gameData.chapter == 5 && checkSceneLog("sSLG24") && checkSceneLog("zc07h") && !checkSceneLog("xc12_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc13_0":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG29") && checkSceneLog("xv04_2") && !checkSceneLog("sSLG33") && checkSceneLog("s0503_2") && checkSceneLog("xc12_0") && !checkSceneLog("xc13_0");
                            case "xc14_0":
                                return _userData.gameData.chapter == 7 && checkSceneLog("sSLG33") && heroineData.love >= 7 && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("xc13_0") && !checkSceneLog("xc14_0");
                            case "zc08h":
                                // zc08h has the widest exclusion list in this family: any of
                                // "sSLG26", "xv04_0", "xc11_0" or "zc07h" logged hides it.
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG09") && checkSceneLog("sSLG14") && !checkSceneLog("sSLG26") && heroineData.love <= 5 && !checkSceneLog("xv04_0") && !checkSceneLog("xc11_0") && !checkSceneLog("zc07h") && checkSceneLog("xc07_0") && !checkSceneLog("zc08h") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc51_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") && checkSceneLog("sSLG15") && !checkSceneLog("sSLG26") && !checkSceneLog("xv04_0") && checkSceneLog("zc08h") && !checkSceneLog("xc51_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc52_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") && checkSceneLog("sSLG15") && checkSceneLog("xv03_1") && !checkSceneLog("xv04_0") && checkSceneLog("xr02_3") && checkSceneLog("xc51_0") && !checkSceneLog("xc52_0") && (!checkSceneLog("s0404_3") || checkSceneLog("s0501_2"));
                            case "xc53_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("xc52_0") && !checkSceneLog("xc53_0");
                            case "zc10h":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG23") && checkSceneLog("xc53_0") && !checkSceneLog("zc10h");
                            case "xc54_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG23") && !checkSceneLog("sSLG28") && checkSceneLog("zc10h") && !checkSceneLog("xc54_0");
                            case "zc15h":
                                return _userData.gameData.chapter == 7 && checkSceneLog("sSLG30") && !checkSceneLog("s0754_3") && checkSceneLog("xc54_0") && !checkSceneLog("zc15h");
                            case "xc55_0":
                                return _userData.gameData.chapter == 7 && checkSceneLog("sSLG37") && heroineData.love >= 4 && checkSceneLog("s0754_1") && !checkSceneLog("s0754_3") && checkSceneLog("zc15h") && !checkSceneLog("xc55_0");
                            case "zc11h":
                                // zc11h and zw02h both open on "s0603_9". Whether "s0603_9s" is
                                // logged decides which one applies, and each closes once the other
                                // is logged.
                                return checkSceneLog("s0603_9") && !checkSceneLog("zw02h") && !checkSceneLog("zc11h") && !checkSceneLog("s0603_9s");
                            case "xd01_0":
                                // The xd cases step through chapters 3 to 7. Each step needs the
                                // previous id and an "sSLG" id whose number rises with the step.
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") && !checkSceneLog("xd01_0");
                            case "zd04h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("xv11_0") && checkSceneLog("xd01_0") && !checkSceneLog("zd04h");
                            case "xd02_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG11") && checkSceneLog("zd04h") && !checkSceneLog("xd02_0");
                            case "zi02h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG12") && checkSceneLog("xd02_0") && !checkSceneLog("zi02h");
                            case "xd03_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG13") && checkSceneLog("zi02h") && !checkSceneLog("xd03_0");
                            case "xd04_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG14") && checkSceneLog("xd03_0") && !checkSceneLog("xd04_0");
                            case "xd05_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG15") && checkSceneLog("xd04_0") && !checkSceneLog("xd05_0");
                            case "zd06h":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG15") && checkSceneLog("xd05_0") && !checkSceneLog("zd06h");
                            case "xd06_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG20") && checkSceneLog("zd06h") && !checkSceneLog("xd06_0");
                            case "zd08h":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG21") && checkSceneLog("xd06_0") && !checkSceneLog("zd08h");
                            case "xd07_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG22") && checkSceneLog("zd08h") && !checkSceneLog("xd07_0");
                            case "zd13h":
                                // zd13h and xd52_0 are offered in chapters 5 and 6 and close once
                                // "sSLG28" is logged.
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") && !checkSceneLog("sSLG28") && checkSceneLog("xd11_0") && !checkSceneLog("zd13h");
                            case "xd52_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") && !checkSceneLog("sSLG28") && checkSceneLog("xd51_0") && !checkSceneLog("xd52_0");
                            case "zd10h":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG25") && checkSceneLog("xd52_0") && !checkSceneLog("zd10h");
                            case "xd53_0":
                                // From xd53_0 on, the xd steps close once "s0754_3" is logged.
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG25") && !checkSceneLog("s0754_3") && checkSceneLog("zd10h") && !checkSceneLog("xd53_0");
                            case "zd11h":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG27") && !checkSceneLog("s0754_3") && checkSceneLog("xd53_0") && !checkSceneLog("zd11h");
                            case "zi03h":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG28") && !checkSceneLog("s0754_3") && checkSceneLog("zd11h") && !checkSceneLog("zi03h");
                            case "xe01_0":
                                // The xe cases follow the same stepping shape as xd. xe01_0 opens
                                // on "sSLG15" together with "s0305_2".
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG15") && checkSceneLog("s0305_2") && !checkSceneLog("xe01_0");
                            case "ze04h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("xv11_0") && checkSceneLog("xe01_0") && !checkSceneLog("ze04h");
                            case "xe02_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG06") && checkSceneLog("ze04h") && !checkSceneLog("xe02_0");
                            case "zj01h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG07") && checkSceneLog("xe02_0") && !checkSceneLog("zj01h");
                            case "xe03_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG08") && checkSceneLog("zj01h") && !checkSceneLog("xe03_0");
                            case "ze05h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG09") && checkSceneLog("xe03_0") && !checkSceneLog("ze05h");
                            case "xe04_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG09") && checkSceneLog("ze05h") && !checkSceneLog("xe04_0");
                            case "ze06h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") && checkSceneLog("xe04_0") && !checkSceneLog("ze06h");
                            case "xe05_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG20") && checkSceneLog("ze06h") && !checkSceneLog("xe05_0");
                            case "zj02h":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG20") && checkSceneLog("xe05_0") && !checkSceneLog("zj02h");
                            case "xe06_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG21") && checkSceneLog("zj02h") && !checkSceneLog("xe06_0");
                            case "ze08h":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG21") && checkSceneLog("xe06_0") && !checkSceneLog("ze08h");
                            case "xe07_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG22") && checkSceneLog("ze08h") && !checkSceneLog("xe07_0");
                            case "ze13h":
                                // ze13h, unlike its siblings xe52_0 and xd52_0, has no "sSLG28"
                                // exclusion.
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") && checkSceneLog("xe11_0") && !checkSceneLog("ze13h");
                            case "xe52_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") && !checkSceneLog("sSLG28") && checkSceneLog("xe51_0") && !checkSceneLog("xe52_0");
                            case "ze10h":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG25") && checkSceneLog("xe52_0") && !checkSceneLog("ze10h");
                            case "xe53_0":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG25") && !checkSceneLog("s0754_3") && checkSceneLog("ze10h") && !checkSceneLog("xe53_0");
                            case "ze11h":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG27") && !checkSceneLog("s0754_3") && checkSceneLog("xe53_0") && !checkSceneLog("ze11h");
                            case "zj03h":
                                return _userData.gameData.chapter >= 6 && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG28") && !checkSceneLog("s0754_3") && checkSceneLog("ze11h") && !checkSceneLog("zj03h");
                            case "xf01_0":
                                // The xf cases start at chapter 1, with xf01_0 opening on
                                // "sSLG02".
                                return _userData.gameData.chapter >= 1 && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG02") && !checkSceneLog("xf01_0");
                            case "zf01h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG05") && checkSceneLog("xf01_0") && !checkSceneLog("zf01h");
                            case "xf02_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG07") || checkSceneLog("sSLG12")) && checkSceneLog("zf01h") && !checkSceneLog("xf02_0");
                            case "zf02h":
                                // zf02h depends on "zb04h" rather than on the previous xf id.
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 5 && (checkSceneLog("sSLG09") || checkSceneLog("sSLG14")) && checkSceneLog("zb04h") && !checkSceneLog("zf02h");
                            case "xf04_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG06") && checkSceneLog("sSLG11") && checkSceneLog("zf02h") && !checkSceneLog("xf04_0");
                            case "zf03h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG08") && checkSceneLog("sSLG13") && checkSceneLog("xf04_0") && !checkSceneLog("zf03h");
                            case "xf05_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG10") && checkSceneLog("sSLG15") && checkSceneLog("zf03h") && !checkSceneLog("xf05_0");
                            case "xf06_0":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") && checkSceneLog("xf05_0") && !checkSceneLog("xf06_0");
                            case "zg01h":
                                // The xg cases start from "xg01_0" in chapters 1 to 4 and chain
                                // through "zg05h".
                                return _userData.gameData.chapter >= 1 && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG02") && checkSceneLog("xg01_0") && !checkSceneLog("zg01h");
                            case "xg02_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG06") || checkSceneLog("sSLG11")) && checkSceneLog("zg01h") && !checkSceneLog("xg02_0");
                            case "zg02h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG08") || checkSceneLog("sSLG13")) && checkSceneLog("xg02_0") && !checkSceneLog("zg02h");
                            case "xg03_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG10") || checkSceneLog("sSLG15")) && checkSceneLog("zg02h") && !checkSceneLog("xg03_0");
                            case "zg03h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG07") && checkSceneLog("sSLG12") && checkSceneLog("xg03_0") && !checkSceneLog("zg03h");
                            case "xg04_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG09") && checkSceneLog("sSLG14") && checkSceneLog("zg03h") && !checkSceneLog("xg04_0");
                            case "xg06_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") && checkSceneLog("sSLG15") && checkSceneLog("xg05_0") && !checkSceneLog("xg06_0");
                            case "zg05h":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") && checkSceneLog("xg06_0") && !checkSceneLog("zg05h") && checkSceneLog("xv04_2");
                            case "xg07_0":
                                // xg07_0 has no chapter window. It needs love of at least 5 and
                                // "s0704_2" logged, and it closes once "s0704_3" or "s0705_0" is
                                // logged.
                                return heroineData.love >= 5 && checkSceneLog("xv04_2") && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("zg05h") && !checkSceneLog("xg07_0");
                            case "xh02_0":
                                // The xh chain starts from "zh01h". xh04_0 also needs "zc05h" from
                                // the xc chain.
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG05") && checkSceneLog("zh01h") && !checkSceneLog("xh02_0");
                            case "zh02h":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG07") || checkSceneLog("sSLG12")) && checkSceneLog("xh02_0") && !checkSceneLog("zh02h");
                            case "xh03_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG09") || checkSceneLog("sSLG14")) && checkSceneLog("zh02h") && !checkSceneLog("xh03_0");
                            case "xh04_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG06") && checkSceneLog("sSLG11") && checkSceneLog("zc05h") && checkSceneLog("xh03_0") && !checkSceneLog("xh04_0");
                            case "zh03h":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG08") && checkSceneLog("sSLG13") && checkSceneLog("xh04_0") && !checkSceneLog("zh03h");
                            case "xh05_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") && checkSceneLog("sSLG15") && checkSceneLog("zh03h") && !checkSceneLog("xh05_0");
                            case "xh06_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG20") && checkSceneLog("xh05_0") && !checkSceneLog("xh06_0");
                            case "zh04h":
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") && !checkSceneLog("sSLG28") && checkSceneLog("xh06_0") && !checkSceneLog("zh04h");
                            case "xh07_0":
                                // xh07_0 uses the same love-5 and "s0704_2" window as xg07_0.
                                return heroineData.love >= 5 && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("zh04h") && !checkSceneLog("xh07_0");
                            case "xl01_0":
                                // The xl cases run from chapter 2. xl06_0 closes once either its
                                // own id or "xl07_0" is logged.
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG05") && !checkSceneLog("xl01_0");
                            case "xl02_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG06") || checkSceneLog("sSLG11")) && checkSceneLog("xl01_0") && !checkSceneLog("xl02_0");
                            case "xl03_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG07") || checkSceneLog("sSLG12")) && checkSceneLog("xl02_0") && !checkSceneLog("xl03_0");
                            case "xl04_0":
                                return _userData.gameData.chapter >= 2 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG08") || checkSceneLog("sSLG13")) && checkSceneLog("xl03_0") && !checkSceneLog("xl04_0");
                            case "xl05_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG09") || checkSceneLog("sSLG14")) && checkSceneLog("xl04_0") && !checkSceneLog("xl05_0");
                            case "xl06_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && (checkSceneLog("sSLG10") || checkSceneLog("sSLG15")) && checkSceneLog("xl05_0") && !checkSceneLog("xl06_0") && !checkSceneLog("xl07_0");
                            case "xl07_0":
                                // xl07_0 has no chapter window and needs "s0205_1", "s0305_2" and
                                // "xr03_1" logged.
                                return checkSceneLog("s0205_1") && checkSceneLog("s0305_2") && checkSceneLog("xr03_1") && checkSceneLog("xl06_0") && !checkSceneLog("xl07_0");
                            case "xl08_0":
                                return _userData.gameData.chapter == 6 && checkSceneLog("sSLG28") && checkSceneLog("xl07_0") && !checkSceneLog("xl08_0");
                            case "xl09_0":
                                // xl09_0 needs chapter 7, love of at least 5 and "xl08_0". It then
                                // accepts either the "s0704_2"/"sSLG33" window or the
                                // "s0754_1"/"sSLG37" window.
                                return _userData.gameData.chapter == 7 && heroineData.love >= 5 && checkSceneLog("xl08_0") && !checkSceneLog("xl09_0") && (((checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("sSLG33")) || (checkSceneLog("s0754_1") && !checkSceneLog("s0754_3") && checkSceneLog("sSLG37"))));
                            case "xr01_0":
                                // "chapter >= 4 && chapter <= 4" accepts only chapter 4. xr01_0 to
                                // zr02h are offered only in that chapter.
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 4 && !checkSceneLog("xr02_0") && checkSceneLog("xv01_0");
                            case "xr02_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 4 && checkSceneLog("xr01_0") && !checkSceneLog("xr02_0");
                            case "xr03_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 4 && checkSceneLog("xr02_3") && !checkSceneLog("xr03_0");
                            case "zr02h":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG20") && !checkSceneLog("sSLG22") && !checkSceneLog("xc51") && checkSceneLog("zr01h") && !checkSceneLog("zr02h");
                            case "xr04_0":
                                // xr04_0 and xr11_0 exclude each other by id. xr04_0 is offered in
                                // chapter 7 between "s0702_0" and "s0703_0".
                                return _userData.gameData.chapter == 7 && checkSceneLog("s0702_0") && !checkSceneLog("s0703_0") && !checkSceneLog("xr04_0") && !checkSceneLog("xr11_0");
                            case "xr05_0":
                                return _userData.gameData.chapter == 7 && heroineData.love >= 3 && checkSceneLog("s0704_2") && !checkSceneLog("s0704_3") && !checkSceneLog("s0705_0") && checkSceneLog("xr04_0") && !checkSceneLog("xr05_0");
                            case "xr11_0":
                                // xr11_0 has no chapter window. It needs "s0404_4", "xr03_0" and
                                // "zc09h" logged, and it closes once "s0503_0" or "xv04_0" is
                                // logged.
                                return checkSceneLog("s0404_4") && checkSceneLog("xr03_0") && !checkSceneLog("s0503_0") && !checkSceneLog("xr11_0") && !checkSceneLog("xr04_0") && checkSceneLog("zc09h") && !checkSceneLog("xv04_0");
                            case "xv01_0":
                                // xv01_0 needs only chapter 3 or 4 and its own id unlogged. xv02_0
                                // and xv03_0 then follow in order.
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && !checkSceneLog("xv01_0");
                            case "xv02_0":
                                return _userData.gameData.chapter >= 3 && _userData.gameData.chapter <= 4 && checkSceneLog("xv01_0") && !checkSceneLog("xv02_0");
                            case "xv03_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 5 && checkSceneLog("xv02_0") && !checkSceneLog("xv03_0") && checkSceneLog("xg06_0");
                            case "xv04_0":
                                // xv04_0 needs "xv03_1" and "s0104_0" logged, and it closes once
                                // any of "s0501_0", "zc08h", "xc51_0" or "xc52_0" is logged.
                                return checkSceneLog("xv03_1") && checkSceneLog("s0104_0") && !checkSceneLog("s0501_0") && !checkSceneLog("xv04_0") && !checkSceneLog("zc08h") && !checkSceneLog("xc51_0") && !checkSceneLog("xc52_0");
                            case "xv11_0":
                                // xv11_0 opens once either "s0205_1" or "s0305_2" is logged.
                                return (checkSceneLog("s0205_1") || checkSceneLog("s0305_2")) && !checkSceneLog("xv11_0");
                            case "xw01_0":
                                // The xw cases also read joinedAdv on fixed slots of
                                // UserDataSet.Save.heroineData. These indexed reads throw if the
                                // list is shorter than the highest index used, for example slot 38
                                // in xw10_0.
                                return checkSceneLog("s0205_1") && !checkSceneLog("s0305_2") && checkSceneLog("xd01_0") && UserDataSet.Save.heroineData[2].joinedAdv && UserDataSet.Save.heroineData[3].joinedAdv && !checkSceneLog("xw01_0");
                            case "xw02_0":
                                return !checkSceneLog("s0205_1") && checkSceneLog("s0305_2") && checkSceneLog("xc03_0") && checkSceneLog("xe01_0") && UserDataSet.Save.heroineData[2].joinedAdv && UserDataSet.Save.heroineData[4].joinedAdv && !checkSceneLog("xw02_0");
                            case "xw03_0":
                                // xw03_0 needs both story ids and all three slots joined, plus
                                // either xw01_0 or xw02_0, and closes once "s0404_3" is logged.
                                return checkSceneLog("s0205_1") && checkSceneLog("s0305_2") && UserDataSet.Save.heroineData[2].joinedAdv && UserDataSet.Save.heroineData[3].joinedAdv && UserDataSet.Save.heroineData[4].joinedAdv && (checkSceneLog("xw01_0") || checkSceneLog("xw02_0")) && !checkSceneLog("xw03_0") && !checkSceneLog("s0404_3");
                            case "xw10_0":
                                // xw10_0 needs slot 34 joined while slots 36 and 38 are not.
                                // xw11_0 below needs all three joined, so the two cases cannot
                                // both be true on the same save state.
                                return _userData.gameData.chapter >= 5 && _userData.gameData.chapter <= 6 && !checkSceneLog("sSLG28") && UserDataSet.Save.heroineData[34].joinedAdv && !UserDataSet.Save.heroineData[36].joinedAdv && !UserDataSet.Save.heroineData[38].joinedAdv && !checkSceneLog("xw10_0");
                            case "xw11_0":
                                return _userData.gameData.chapter >= 4 && _userData.gameData.chapter <= 6 && checkSceneLog("s0401_0") && !checkSceneLog("s0602_0") && UserDataSet.Save.heroineData[34].joinedAdv && UserDataSet.Save.heroineData[36].joinedAdv && UserDataSet.Save.heroineData[38].joinedAdv && !checkSceneLog("xw11_0");
                            case "zw02h":
                                return checkSceneLog("s0603_9") && !checkSceneLog("zw02h") && !checkSceneLog("zc11h") && checkSceneLog("s0603_9s");
                            case "zw03h":
                                // zw03h needs only "s0603_9" logged and its own id unlogged.
                                return checkSceneLog("s0603_9") && !checkSceneLog("zw03h");
                            case "zb07h":
                                // These final "z" cases open after late story ids and all close
                                // once "sendf" is logged, as do the "hed" endings.
                                return checkSceneLog("s0706_0") && !checkSceneLog("sendf") && !checkSceneLog("zb07h");
                            case "zc12h":
                                return checkSceneLog("xc55_0") && checkSceneLog("s0755_2") && !checkSceneLog("zc12h") && !checkSceneLog("sendf");
                            case "zc14h":
                                return checkSceneLog("xc14_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zc14h") && !checkSceneLog("sendf");
                            case "zd07h":
                                return checkSceneLog("xd13_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zd07h") && !checkSceneLog("sendf");
                            case "zd12h":
                                return checkSceneLog("xd54_0") && checkSceneLog("s0755_2") && !checkSceneLog("zd12h") && !checkSceneLog("sendf");
                            case "ze07h":
                                return checkSceneLog("xe13_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("ze07h") && !checkSceneLog("sendf");
                            case "ze12h":
                                return checkSceneLog("xe54_0") && checkSceneLog("s0755_2") && !checkSceneLog("ze12h") && !checkSceneLog("sendf");
                            case "zf04h":
                                return checkSceneLog("xf07_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zf04h") && !checkSceneLog("sendf");
                            case "zg04h":
                                return checkSceneLog("xg07_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zg04h") && !checkSceneLog("sendf");
                            case "zh05h":
                                return checkSceneLog("xh07_0") && (checkSceneLog("s0704_4") || checkSceneLog("s0706_0")) && !checkSceneLog("zh05h") && !checkSceneLog("sendf");
                            case "zl05h":
                                // zl05h opens on any of three late ids, but only if "xl08_0" was
                                // never logged.
                                return (checkSceneLog("s0704_4") || checkSceneLog("s0706_0") || checkSceneLog("s0755_2")) && !checkSceneLog("xl08_0") && !checkSceneLog("zl05h") && !checkSceneLog("sendf");
                            case "zr03h":
                                return checkSceneLog("s0704_4") && checkSceneLog("xr05_0") && !checkSceneLog("zr03h") && !checkSceneLog("sendf");
                            default:
                                // Any "u" or "t" id not named in this switch is offered once the
                                // heroine, flag, selectable, openScenario and preScenario checks
                                // above have passed.
                                return true;
                        }
                    }
                }
            }
            // Reached by "s" entries whose trimmed display matches no case in the story switch.
            // They are offered once they pass the seen-once and preScenario checks.
            return true;
        }

        /// <summary>
        /// Returns 0 for every id. The argument is not read.
        /// </summary>
        public int GetClear(string id)
        {
            return 0;
        }

        /// <summary>
        /// Single entry point for scene-history queries. Every rule in GetConditions goes through
        /// this method, and a true result is treated as "this scene id has been recorded".
        /// </summary>
        public bool checkSceneLog(string t)
        {
            // Forwards the id unchanged to the static
            // RootManager.DefaultNodeEventClass.checkSceneLog, so the answer reflects that shared
            // log at the moment of the call.
            return CoreSystem.RootManager.DefaultNodeEventClass.checkSceneLog(t);
        }
    }
}
