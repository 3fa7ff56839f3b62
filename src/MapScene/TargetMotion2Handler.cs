using DG.Tweening;
using UnityEngine;

namespace MapScene
{
    /// <summary>The figure of a MapTarget2Handler: it also shows the division of its info panel and walks between towns.</summary>
    public class TargetMotion2Handler : TargetMotionHandler
    {
        /// <summary>Shows the leader of the info panel's division, or empties the figure when there is none.</summary>
        public void OnPlayerDraw()
        {
            var leader = targetinfo != null && targetinfo.division != null ? targetinfo.division.GetLeaderUnit() : null;
            if (leader == null)
            {
                OnIdol();
                return;
            }
            SetSprite(leader.unitDatas.image1[0]);
            OnStart();
        }

        public void OnPosisionMove(Vector3 de, float t)
        {
            transform.DOKill();
            transform.DOMove(de, t).SetEase(Ease.InOutQuart);
        }

        /// <summary>Comes back into its place in t seconds.</summary>
        public void OnPosisionMoveIn(float t)
        {
            Vector3 home = transform.parent != null ? transform.parent.position : Vector3.zero;
            Show(true);
            transform.DOKill();
            transform.DOMove(home, t).SetEase(Ease.OutQuart);
        }

        /// <summary>Vanishes in t seconds.</summary>
        public void OnPosisionMoveOut(float t)
        {
            transform.DOKill();
            transform.DOScale(Vector3.zero, t).OnComplete(() =>
            {
                Show(false);
                transform.localScale = Vector3.one;
            });
        }

        public void OnPosisionPlayer(Vector3 de)
        {
            transform.DOKill();
            transform.position = de;
        }
    }
}
