/*
 * Sets both laser images to one fixed purple colour; Init expects at least two entries.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace BattleSystem
{
	public class CutinLaser : MonoBehaviour
	{
        public List<RawImage> image;
		public void Init()
        {
            image[0].color = new Color(189.0f / 255.0f, 67.0f / 255.0f, 223.0f / 255.0f, 1.0f);
            image[1].color = new Color(189.0f / 255.0f, 67.0f / 255.0f, 223.0f / 255.0f, 1.0f);
        }
	}
}
