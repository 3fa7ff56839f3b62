/*
 * Post-processes each deserialized view-control record by prefixing bare audio file names with the
 * folder for their kind. Voice and voice-back go under voiceaudio/, each sound entry plus atoms
 * and system sound go under effectaudio/, and BGM goes under musicaudio/. OnProcess always returns
 * true, so later post-processing continues.
 */
namespace CoreSystem.AdvSystem
{
    /// <summary区間>
    /// XMLデータの後処理
    /// </summary区間
    [XmlPostDecoderEventPriority]
    public class XmlPostProcessUser : XmlPrePostProcessBass
    {
        public XmlPostProcessUser()
        {
        }

        // デシリアライトしたあとの処理
        /// <summary区間>
        /// デシリアライズ後に呼ばれるイベント
        /// </summary区間
        /// <param name="args">デシリアライズ元のデータ</param>
        /// <returns># 戻り値の説明 `true` 続けるなら. # `false` なら以降の処理を行わない</returns>
        public override bool OnProcess(params object[] args)
        {
            // args[0] must be a ViewControlDataLoad; any other type throws on this cast.
            ViewControlDataLoad _ViewControl = (ViewControlDataLoad)args[0];

            // ファイルタイプによって対象フォルダ名を加工させる
            _ViewControl.audio.voice.file = addPath(_ViewControl.audio.voice.file, "voiceaudio/");
            _ViewControl.audio.voiceback.file = addPath(_ViewControl.audio.voiceback.file, "voiceaudio/");
            // Every entry in the sound list is prefixed, not only the first.
            for (int i = 0; i < _ViewControl.audio.sound.Count; i++)
            {
                _ViewControl.audio.sound[i].file = addPath(_ViewControl.audio.sound[i].file, "effectaudio/");
            }
            _ViewControl.audio.atoms.file = addPath(_ViewControl.audio.atoms.file, "effectaudio/");
            _ViewControl.audio.systemsound.file = addPath(_ViewControl.audio.systemsound.file, "effectaudio/");
            _ViewControl.audio.bgm.file = addPath(_ViewControl.audio.bgm.file, "musicaudio/");
            return true;
        }


        /// <summary>
        /// Returns empty for null or empty input. It leaves any name that already contains a slash
        /// untouched and otherwise prepends the folder. For example, "se01" with "effectaudio/"
        /// gives "effectaudio/se01", while "bgm/op" is kept as is.
        /// </summary>
        private string addPath(string dat, string pt)
        {
            string rt = "";
            if (!string.IsNullOrEmpty(dat))
            {
                rt = dat;
                if (!rt.Contains("/"))
                {
                    rt = pt + rt;
                }
            }
            return rt;
        }
    }
}
