using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>Placement of an image. The vectors are fields so that the processors can Set them in place.</summary>
    public class ViewTransformData
    {
        public Vector3 position = Vector3.zero;
        public Vector3 rotation = Vector3.zero;
        public Vector3 scale = Vector3.one;

        public ViewTransformData Clone()
        {
            return new ViewTransformData { position = position, rotation = rotation, scale = scale };
        }
    }

    /// <summary>
    /// An image of the stage: a background slot (BgSprite_n) or a character slot (Sprite_n, whose tag is the
    /// character's name; slots 10 and above are kept hidden). addimage[0] is the face layered on it.
    /// </summary>
    public class ViewImageData
    {
        public int id;
        public string tag = "";
        public string image = "";
        public string[] addimage = new string[] { "", "" };
        public ViewTransformData transform = new ViewTransformData();
        public Color color = Color.white;
        public bool enable = true;

        public ViewImageData Clone()
        {
            return new ViewImageData
            {
                id = id,
                tag = tag,
                image = image,
                addimage = (string[])addimage.Clone(),
                transform = transform.Clone(),
                color = color,
                enable = enable,
            };
        }
    }

    /// <summary>A move of a character slot (SpriteM_n): from these values to the slot's own over time, with the ease "int".</summary>
    public class ViewMotionData
    {
        public int id;
        public string ease = "";
        public Vector3 position = Vector3.zero;
        public Vector3 scale = Vector3.one;
        public Color color = Color.white;
        public bool color_enable;
        public float time;
        public float delay;
    }

    public class ViewSoundData
    {
        public string file = "";
    }

    public class ViewVoiceData : ViewSoundData
    {
        public string tag = "";
        public int channel;
    }

    /// <summary>The sounds a cut starts.</summary>
    public class ViewAudioData
    {
        public ViewVoiceData voice = new ViewVoiceData();
        public ViewSoundData voiceback = new ViewSoundData();
        public List<ViewSoundData> sound = new List<ViewSoundData>();
        public ViewSoundData atoms = new ViewSoundData();
        public ViewSoundData systemsound = new ViewSoundData();
        public ViewSoundData bgm = new ViewSoundData();
    }

    /// <summary>The message window: the speaker (name shown, tag = the character), the text and the face beside it.</summary>
    public class ViewWindowData
    {
        public string name = "";
        public string tag = "";
        public string text = "";
        public int windowimage;
        public bool faceimage_enable;
        public ViewImageData face = new ViewImageData();
    }

    /// <summary>What one cut shows and plays, as read from the script: the stage as it stands at that cut, the window and the sounds.</summary>
    public class ViewControlDataLoad
    {
        public ViewAudioData audio = new ViewAudioData();
        public List<ViewImageData> bgimage = new List<ViewImageData>();
        public List<ViewImageData> mainimage = new List<ViewImageData>();
        public List<ViewMotionData> motion = new List<ViewMotionData>();
        public ViewWindowData window = new ViewWindowData();
        public bool window_enable;
        public float trans;
    }

    /// <summary>A choice of a cut: picking it runs its call, then goes to its label (or the next cut).</summary>
    public class ViewSelectData
    {
        public string text = "";
        public bool enable = true;
        public string jump = "";
        public string call = "";
    }

    /// <summary>A command run when a cut is entered: set (a script variable), if (a variable's value jumps) or call (a method of the event class).</summary>
    public class ViewEventData
    {
        public string type = "";
        public string name = "";
        public string value = "";
        public string jump = "";
    }

    /// <summary>A cut as the script runs it: its view, its label, its commands, its choices and where it goes next.</summary>
    public class ViewControlData : ViewControlDataLoad
    {
        public string labelname = "";
        public string next = "";
        public bool end;
        public string option = "";
        public List<ViewEventData> events = new List<ViewEventData>();
        public List<ViewSelectData> select = new List<ViewSelectData>();
        public bool select_enable;
    }
}
