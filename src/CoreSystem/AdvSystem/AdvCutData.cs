using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
    /// <summary>The cuts of one scenario script, in order. fileName is the script's file ("s0000.xml").</summary>
    public class AdvCutData
    {
        public string fileName = "";
        public List<ViewControlData> cuts = new List<ViewControlData>();

        /// <summary>The scenario's id: the file name without ".xml".</summary>
        public string Name
        {
            get { return fileName.Replace(".xml", ""); }
        }

        /// <summary>The index of the cut labelled label; -1 when there is none.</summary>
        public int IndexOf(string label)
        {
            return cuts.FindIndex(c => c.labelname == label);
        }

        /// <summary>Shows the image to instead of from on every background slot of every cut (a CG swapped for another).</summary>
        public void ReplaceBgImage(string from, string to)
        {
            foreach (ViewControlData cut in cuts)
            {
                foreach (ViewImageData image in cut.bgimage)
                {
                    if (image.image == from)
                    {
                        image.image = to;
                    }
                }
            }
        }
    }
}
