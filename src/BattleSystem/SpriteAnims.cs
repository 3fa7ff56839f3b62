/*
 * Shows a looping two-frame sprite with a caption until it is hidden. Play activates the object,
 * sets the caption and alternates image[0] for 0.25 seconds with image[1] for 0.5 seconds. Stop
 * deactivates the object, which ends the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class SpriteAnims : MonoBehaviour
    {
        public List<Sprite> image;

        public IEnumerator Play(string txt,int val)
        {
            this.gameObject.SetActive(true);
            this.transform.Find("TextAB").GetComponent<Text>().text = txt;
            // Only a positive val is appended; zero or negative values leave the caption as txt
            // alone.
            if ( val > 0 )
            {
                this.transform.Find("TextAB").GetComponent<Text>().text += val.ToString();
            }
            do
            {
                this.gameObject.GetComponent<Image>().sprite = image[0];
                yield return new WaitForSeconds(0.25f);
                this.gameObject.GetComponent<Image>().sprite = image[1];
                yield return new WaitForSeconds(0.5f);
            } while (this.gameObject.activeSelf);
        }

        public void Stop()
        {
            this.gameObject.SetActive(false);
        }
    }
}
