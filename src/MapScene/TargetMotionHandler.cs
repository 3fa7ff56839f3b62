using CoreSystem;
using DG.Tweening;
using UnityEngine;

namespace MapScene
{
    /// <summary>
    /// One unit figure of a town (the child "units_n" of a MapTargetHandler): its sprite, facing,
    /// select mark and moves. The base position is localPosition zero; slot n stands n steps of
    /// slotSpace along x from slot 0's place, so a slide to slot k moves by (k - n) steps.
    /// </summary>
    public class TargetMotionHandler : MonoBehaviour
    {
        private TargetInfoHandler _targetinfo;

        /// <summary>The division's info panel over the figure: the child "info" unless one is given.</summary>
        public TargetInfoHandler targetinfo
        {
            get
            {
                if (_targetinfo == null)
                {
                    Transform info = transform.Find("info");
                    _targetinfo = info != null ? info.GetComponent<TargetInfoHandler>() : null;
                }
                return _targetinfo;
            }
            set { _targetinfo = value; }
        }

        /// <summary>Standby pose by the leader's movement type (0 to 3).</summary>
        public int standbymode;

        /// <summary>The division has acted this turn: its standby figure is greyed.</summary>
        public bool locks;

        [SerializeField] private float _slotSpace = 1.5f;
        [SerializeField] private float _dropHeight = 3f;

        private static readonly Color LockColor = new Color(0.5f, 0.5f, 0.5f, 1f);

        private SpriteRenderer _sprite;
        private bool _active;

        public bool IsActive
        {
            get { return _active; }
        }

        public Collider Collider
        {
            get { return GetComponent<Collider>(); }
        }

        protected SpriteRenderer Sprite
        {
            get { return _sprite != null ? _sprite : (_sprite = GetComponent<SpriteRenderer>()); }
        }

        private int Slot
        {
            get
            {
                int n;
                string objectName = gameObject.name;
                int i = objectName.LastIndexOf('_');
                return i >= 0 && int.TryParse(objectName.Substring(i + 1), out n) ? n : 0;
            }
        }

        private Vector3 SlotOffset(int slot)
        {
            return new Vector3((slot - Slot) * _slotSpace, 0, 0);
        }

        protected void Show(bool b)
        {
            _active = b;
            if (Sprite != null)
            {
                Sprite.enabled = b;
            }
        }

        /// <summary>Empties the figure: hidden, back at its base, no info.</summary>
        public void OnIdol()
        {
            PositionReset();
            transform.localScale = Vector3.one;
            Show(false);
            if (targetinfo != null)
            {
                targetinfo.SetData(null);
            }
        }

        public void OnStart()
        {
            Show(true);
            if (Sprite != null)
            {
                Sprite.color = Color.white;
            }
        }

        public void OnStanby()
        {
            Show(true);
            if (Sprite != null)
            {
                Sprite.color = locks ? LockColor : Color.white;
            }
        }

        public void PositionReset()
        {
            transform.DOKill();
            transform.localPosition = Vector3.zero;
        }

        public void SetSprite(string image)
        {
            if (Sprite != null)
            {
                Sprite.sprite = AssetLoad.Load<Sprite>(string.Format("unitresource@bfs{0}:bs{0}", image));
            }
        }

        /// <summary>
        /// Facing: a figure of the other side (mirror) faces the other way, and so does the whole town
        /// when its enemies lie on the other side (townMirror).
        /// </summary>
        public void SetUnitFlip(bool mirror, bool townMirror)
        {
            SetFlip(mirror != townMirror);
        }

        public void SetFlip(bool b)
        {
            if (Sprite != null)
            {
                Sprite.flipX = b;
            }
        }

        public void SelectMark(bool b)
        {
            Transform mark = transform.Find("select");
            if (mark != null)
            {
                mark.gameObject.SetActive(b);
            }
        }

        /// <summary>Readies the figure above the town with the unit's sprite, for OnDroptown.</summary>
        public void OnUnitTownSetup(string image)
        {
            SetSprite(image);
            PositionReset();
            transform.localPosition = new Vector3(0, _dropHeight, 0);
            OnStanby();
        }

        public void OnDroptown()
        {
            Show(true);
            transform.DOKill();
            transform.DOLocalMoveY(0, 0.5f).SetEase(Ease.OutQuart);
        }

        public void OnUnDroptown()
        {
            transform.DOKill();
            transform.DOLocalMoveY(_dropHeight, 0.5f).SetEase(Ease.OutQuart).OnComplete(() => Show(false));
        }

        public void OnInside(float t)
        {
            PositionReset();
            Show(true);
            if (t > 0)
            {
                transform.localScale = Vector3.zero;
                transform.DOScale(Vector3.one, t);
            }
        }

        public void OnOutside(int mode)
        {
            transform.DOKill();
            transform.DOScale(Vector3.zero, 0.3f).OnComplete(() =>
            {
                Show(false);
                transform.localScale = Vector3.one;
            });
        }

        public void OnPosisionSlide(int slot)
        {
            Vector3 home = transform.parent != null ? transform.parent.position : Vector3.zero;
            transform.DOKill();
            transform.DOMove(home + SlotOffset(slot), 0.5f).SetEase(Ease.OutQuart);
        }

        /// <summary>Moves to de, to slot act of the town there (-1: the town itself).</summary>
        public void OnPosisionMove(Vector3 de, int act)
        {
            Vector3 to = act < 0 ? de : de + new Vector3(act * _slotSpace - _slotSpace, 0, 0);
            transform.DOKill();
            transform.DOMove(to, 1.0f).SetEase(Ease.InOutQuart);
        }

        /// <summary>Goes out towards de and halts half way (an attack about to start).</summary>
        public void OnPosisionMoveOut(Vector3 de, int act)
        {
            Vector3 to = Vector3.Lerp(transform.position, act < 0 ? de : de + new Vector3(act * _slotSpace - _slotSpace, 0, 0), 0.5f);
            transform.DOKill();
            transform.DOMove(to, 1.0f).SetEase(Ease.InOutQuart);
        }

        /// <summary>Goes all the way to de and vanishes there.</summary>
        public void OnPosisionMoveOut2(Vector3 de, int act)
        {
            transform.DOKill();
            transform.DOMove(de, 1.0f).SetEase(Ease.InOutQuart).OnComplete(() => Show(false));
        }
    }
}
