/*
 * Sets up the battle backdrop, music and weather. CreateStage shows the background sprite and
 * picks a random starting weather from the battlefield's semicolon-separated list.
 * StageWeatherControl later shifts the weather at random by at most one step along the rain or
 * snow scale. SetStageWeather maps a weather name to settings on the rain, snow or blizzard camera
 * filter and records it in currentWeather, the state these methods share. StageMove slides the
 * backdrop vertically and clears isMove when its tween ends.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using System.Linq;
using CoreSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using System;

namespace BattleSystem
{
    //ステージデータ
    public class StageData : MonoBehaviour
    {
        /// <summary>
        /// Object whose SpriteRenderer shows the background and which StageMove slides.
        /// </summary>
        public GameObject Scenery;

        /// <summary>
        /// Cleared when a StageMove tween completes.
        /// </summary>
        public bool isMove;

        //天候エフェクト
        public CameraFilterPack_3D_Snow snowEffect;
        public CameraFilterPack_Atmosphere_Rain_Pro rainEffect;
        public CameraFilterPack_Blizzard blizzardEffect;

        /// <summary>
        /// Weather names allowed on the current battlefield. CreateStage sets them and the default
        /// case of StageWeatherControl reads them.
        /// </summary>
        private string[] weatherList;
        /// <summary>
        /// Name of the active weather; an empty or unlisted value is handled as clear.
        /// </summary>
        private string currentWeather = "";

        /// <summary>
        /// An empty file name leaves the stage untouched, weather included.
        /// </summary>
        public void CreateStage(Sprite sp, string fn)
        {
            if (fn.IsEmpty())
            {
                return;
            }
            // The sprite is renamed to the file name so that the log shows which background is in
            // use.
            sp.name = fn;
            CDebug.Logx(CDEnum.BTL, $"背景ファイル:{sp.name}");
            Scenery.GetComponent<SpriteRenderer>().sprite = sp;
            CDebug.Logx(CDEnum.BTL, $"天候：{UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField].image[1]}");
            // image[1] of the battlefield's geograph entry holds the weather names; a list of
            // clear and rain gives two candidates.
            weatherList = UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField].image[1].Split(new[] { ';' });
            // The integer overload of Random.Range excludes its upper bound, so every index in the
            // list can be drawn with equal chance.
            int wt = UnityEngine.Random.Range(0, weatherList.Length);
            currentWeather = weatherList[wt];
            CDebug.Logx(CDEnum.BTL, $"天候：(総数：{weatherList.Length}/番号：{wt})　決定[{weatherList[wt]}]");
            SetStageWeather(currentWeather);
        }
        /// <summary>
        /// Null clips are ignored; any other clip goes to the BGM channel.
        /// </summary>
        public void MusicPlay(AudioClip ac)
        {
            if(ac.IsNull())
            {
                return;
            }
            CDebug.Logx(CDEnum.BTL, $"音楽ファイル:{ac.name}");
            SoundManager5.Instance.PlayBgm(ac, false);
        }
        /// <summary>
        /// "out" moves the backdrop to world Y 120, and any other mode brings it back to Y 0, both
        /// over 0.75 seconds.
        /// </summary>
        public void StageMove(string mode)
        {
            if (mode == "out")
            {
                Scenery.transform.DOMoveY(120, 0.75f).OnComplete(() => {
                    isMove = false;
                });
            }
            else
            {
                Scenery.transform.DOMoveY(0, 0.75f).OnComplete(() => {
                    isMove = false;
                });
            }
        }
        /// <summary>
        /// Picks the next weather from the current one, with each candidate equally likely. Middle
        /// steps can go one lighter, stay, or go one heavier. The heaviest steps can only ease or
        /// stay, and the lightest steps can clear. Example: from rain, the choices are light rain,
        /// rain and heavy rain.
        /// </summary>
        public void StageWeatherControl()
        {
            string[] wHenka;
            int wt = 0;
            switch (currentWeather)
            {
                case "小雨":
                    wHenka = new string[] { "晴れ", "小雨", "雨" };
                    break;
                case "雨":
                    wHenka = new string[] { "小雨", "雨", "大雨" };
                    break;
                case "大雨":
                    wHenka = new string[] { "雨", "大雨", "嵐" };
                    break;
                case "嵐":
                    wHenka = new string[] { "大雨", "嵐" };
                    break;
                case "小雪":
                    wHenka = new string[] { "晴れ", "小雪", "雪" };
                    break;
                case "雪":
                    wHenka = new string[] { "小雪", "雪", "大雪" };
                    break;
                case "大雪":
                    wHenka = new string[] { "雪", "大雪", "吹雪" };
                    break;
                case "吹雪":
                    wHenka = new string[] { "大雪", "吹雪" };
                    break;
                // For clear or unknown weather, clear is always a choice. Light rain is added when
                // the battlefield list has any rain kind, and light snow when it has any snow
                // kind; for example, a list of clear and snow gives clear or light snow.
                default:
                    bool isRain = false;
                    bool isSnow = false;
                    CDebug.Logx(CDEnum.BTL, $"天候： リスト：{string.Join("/", Array.ConvertAll(weatherList, a => a.ToString()))}");
                    List<string> wList = new List<string>() { "晴れ" };
                    // Each chain of checks stops at the first rain or snow kind found.
                    if (!isRain) { isRain = Array.IndexOf(weatherList, "小雨") > -1; }
                    if (!isRain) { isRain = Array.IndexOf(weatherList, "雨") > -1; }
                    if (!isRain) { isRain = Array.IndexOf(weatherList, "大雨") > -1; }
                    if (!isRain) { isRain = Array.IndexOf(weatherList, "嵐") > -1; }
                    if (!isSnow) { isSnow = Array.IndexOf(weatherList, "小雪") > -1; }
                    if (!isSnow) { isSnow = Array.IndexOf(weatherList, "雪") > -1; }
                    if (!isSnow) { isSnow = Array.IndexOf(weatherList, "大雪") > -1; }
                    if (!isSnow) { isSnow = Array.IndexOf(weatherList, "吹雪") > -1; }
                    CDebug.Logx(CDEnum.BTL, $"天候：(雨：{isRain} 雪：{isSnow})");
                    if (isRain) { wList.Add("小雨"); }
                    if (isSnow) { wList.Add("小雪"); }
                    wHenka = wList.ToArray();
                    break;
            }

            // With two or three candidates, the draw gives each the same chance.
            wt = UnityEngine.Random.Range(0, wHenka.Length);
            SetStageWeather(wHenka[wt]);
        }
        /// <summary>
        /// Enables the matching filter and sets its strength for the named weather. Any name not
        /// listed, including clear, switches all three filters off. The name is stored only at the
        /// end, so the first log line shows both the old and the new weather.
        /// </summary>
        public void SetStageWeather(string weather)
        {
            CDebug.Logx(CDEnum.BTL, $"天候：(現在：{currentWeather} 変更：{weather})");
            switch (weather)
            {
                case "小雨":
                    CDebug.Logx(CDEnum.BTL, $"天候：[小雨]＋＋");
                    if(!rainEffect.IsNull()) rainEffect.enabled = true;
                    rainEffect.Fade = 0.5f;
                    rainEffect.Intensity = 0.5f;
                    rainEffect.DirectionX = 0.0F;
                    rainEffect.Size = 1.0F;
                    rainEffect.Speed = 0.2F;
                    rainEffect.Distortion = 0f;
                    rainEffect.StormFlashOnOff = 0f;
                    rainEffect.DropOnOff = 0.2f;
                    break;
                case "雨":
                    CDebug.Logx(CDEnum.BTL, $"天候：[雨]＋＋");
                    if (!rainEffect.IsNull()) rainEffect.enabled = true;
                    rainEffect.Fade = 0.8f;
                    rainEffect.Intensity = 0.6f;
                    rainEffect.DirectionX = 0.05F;
                    rainEffect.Size = 1.5F;
                    rainEffect.Speed = 0.33F;
                    rainEffect.Distortion = 0.02f;
                    rainEffect.StormFlashOnOff = 0f;
                    rainEffect.DropOnOff = 0.5f;
                    break;
                case "大雨":
                    CDebug.Logx(CDEnum.BTL, $"天候：[大雨]＋＋");
                    if (!rainEffect.IsNull()) rainEffect.enabled = true;
                    rainEffect.Fade = 0.9f;
                    rainEffect.Intensity = 0.8f;
                    rainEffect.DirectionX = 0.25F;
                    rainEffect.Size = 1.5F;
                    rainEffect.Speed = 0.4F;
                    rainEffect.Distortion = 0.03f;
                    rainEffect.StormFlashOnOff = 0f;
                    rainEffect.DropOnOff = 0.8f;
                    break;
                case "嵐":
                    CDebug.Logx(CDEnum.BTL, $"天候：[嵐]＋＋");
                    if (!rainEffect.IsNull()) rainEffect.enabled = true;
                    rainEffect.Fade = 1f;
                    rainEffect.Intensity = 1f;
                    rainEffect.DirectionX = 0.25F;
                    rainEffect.Size = 2F;
                    rainEffect.Speed = 0.5F;
                    rainEffect.Distortion = 0.035f;
                    // Storm is the only setting that turns the flash on.
                    rainEffect.StormFlashOnOff = 1f;
                    rainEffect.DropOnOff = 1f;
                    break;
                case "小雪":
                    CDebug.Logx(CDEnum.BTL, $"天候：[小雪]＋＋");
                    if (!snowEffect.IsNull()) snowEffect.enabled = true;
                    snowEffect._Visualize = false;
                    snowEffect._FixDistance = 5.0f;
                    snowEffect.Snow_Near = 0.08f;
                    snowEffect.Snow_Far = 0.55f;
                    snowEffect.Fade = 1.0f;
                    snowEffect.Intensity = 0.5f;
                    snowEffect.Size = 1.5f;
                    snowEffect.Speed = 0.125f;
                    snowEffect.SnowWithoutObject = 0.50f;
                    break;
                case "雪":
                    CDebug.Logx(CDEnum.BTL, $"天候：[雪]＋＋");
                    if (!snowEffect.IsNull()) snowEffect.enabled = true;
                    snowEffect._Visualize = false;
                    snowEffect._FixDistance = 5.0f;
                    snowEffect.Snow_Near = 0.08f;
                    snowEffect.Snow_Far = 0.55f;
                    snowEffect.Fade = 0.8f;
                    snowEffect.Intensity = 0.5f;
                    snowEffect.Size = 1.25f;
                    snowEffect.Speed = 0.25f;
                    snowEffect.SnowWithoutObject = 0.8f;
                    break;
                case "大雪":
                    CDebug.Logx(CDEnum.BTL, $"天候：[大雪]＋＋");
                    if (!snowEffect.IsNull()) snowEffect.enabled = true;
                    // Heavy snow is the step below blizzard, so it switches the blizzard filter
                    // off.
                    blizzardEffect.enabled = false;
                    snowEffect._Visualize = false;
                    snowEffect._FixDistance = 5.0f;
                    snowEffect.Snow_Near = 0.08f;
                    snowEffect.Snow_Far = 0.55f;
                    snowEffect.Fade = 1.0f;
                    snowEffect.Intensity = 1.0f;
                    snowEffect.Size = 1.5f;
                    snowEffect.Speed = 0.4f;
                    snowEffect.SnowWithoutObject = 1.0f;
                    break;
                case "吹雪":
                    CDebug.Logx(CDEnum.BTL, $"天候：[吹雪]＋＋");
                    // Blizzard uses its own filter and switches the snow filter off.
                    if (!snowEffect.IsNull()) blizzardEffect.enabled = true;
                    snowEffect.enabled = false;
                    blizzardEffect._Speed = 1.5f;
                    blizzardEffect._Size = 0.75f;
                    blizzardEffect._Fade = 0.9f;
                    break;
                default:
                    CDebug.Logx(CDEnum.BTL, $"天候：[晴れ]＋＋");
                    snowEffect.enabled = false;
                    rainEffect.enabled = false;
                    blizzardEffect.enabled = false;
                    break;
            }
            currentWeather = weather;
        }
    }
}
