namespace WelbeVel.UI.Impl
{
    using System;
    using System.Collections.Generic;

    using UnityEngine;

    using WelbeVel.UI.Api;

    /// <summary>
    /// Shows one popup at a time: once the popup on screen is answered, the next waiting one shows
    /// in the following frame. It lives for the whole run, as PopupHandler does, so a level change
    /// keeps it.
    /// </summary>
    public class PopupRunner : MonoBehaviour
    {
        private PopupQueue queue;
        private PopupPool<PopupBase> popupPool;
        private PopupBase current;
        private bool isRunning;
        private readonly List<KeyValuePair<PopupButton, Action>> listeners = new List<KeyValuePair<PopupButton, Action>>();

        #region Public methods
        public void Init(PopupQueue queue, PopupPool<PopupBase> popupPool)
        {
            this.queue = queue;
            this.popupPool = popupPool;
        }

        public void StartRunning()
        {
            this.isRunning = true;
        }
        #endregion Public methods

        #region MonoHandlers
        private void Awake()
        {
            DontDestroyOnLoad(this.gameObject);
        }

        private void Update()
        {
            if (!this.isRunning || this.current != null)
            {
                return;
            }

            if (this.queue.Count == 0)
            {
                this.isRunning = false;
                return;
            }

            this.current = this.queue.Dequeue();
            foreach (PopupButton button in this.current.Buttons)
            {
                PopupButton pressed = button;
                Action listener = () => this.Answer(pressed.Data);
                button.OnClickedEvent += listener;
                this.listeners.Add(new KeyValuePair<PopupButton, Action>(button, listener));
            }
        }
        #endregion MonoHandlers

        #region Helpers
        /// <summary>
        /// The button's own callback has run already; this calls the popup's callback, raises the
        /// handler's events and hands the popup and its parts back to their pools.
        /// </summary>
        private void Answer(PopupButtonData button)
        {
            PopupBase popup = this.current;
            this.current = null;
            foreach (KeyValuePair<PopupButton, Action> pair in this.listeners)
            {
                pair.Key.OnClickedEvent -= pair.Value;
            }
            this.listeners.Clear();

            string popupName = popup.Data.Name;
            if (popup.Data.Callback != null)
            {
                popup.Data.Callback(button.ButtonType, button.ResultType);
            }

            if (PopupHandler.OnPopupShowEvent != null)
            {
                PopupHandler.OnPopupShowEvent(popupName, button.ButtonType, button.ResultType);
            }

            if (PopupHandler.OnPopupHideEvent != null)
            {
                PopupHandler.OnPopupHideEvent(popupName);
            }

            this.queue.Release(popup);
            this.popupPool.Return(popup);
        }
        #endregion Helpers
    }
}
