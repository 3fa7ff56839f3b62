/*
 * Forwards pointer hover on a title row to its TitlelistsBlockHandler, which passes that row's
 * title to the panel. When no handler is assigned in the inspector, Start takes the one on the
 * same object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace EmployScene
{
    public class TitlelistsBlockCommentHandler : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler
    {
        [SerializeField]
        private TitlelistsBlockHandler _TitlelistsBlockHandler;

        private void Start()
        {
            if (_TitlelistsBlockHandler == null)
            {
                _TitlelistsBlockHandler = GetComponent<TitlelistsBlockHandler>();
            }
        }

        private void Update()
        {
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (_TitlelistsBlockHandler != null)
            {
                _TitlelistsBlockHandler.OnButtonComment(null);
            }
        }
    }
}
