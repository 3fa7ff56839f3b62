/*
 * Spins the attached UI element through a full turn every two seconds at constant speed, looping
 * forever from Start.
 */
using UnityEngine;
using DG.Tweening;

namespace BattleSystem
{
    public class SpriteFade : MonoBehaviour
    {
        [SerializeField]
        float delay;

        void Start()
        {
                GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, -360), 2.0f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
        }

        void Update()
        {

        }
    }
}
