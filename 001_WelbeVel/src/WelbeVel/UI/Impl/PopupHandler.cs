/*
 * Static entry point that queues popups for display. Its static constructor runs on first use. It
 * loads the popup, button, image and label prefabs from Resources, wraps each in a PopupPool and
 * builds a PopupQueue over the four pools. It then creates a "Popup Runner" GameObject whose
 * PopupRunner receives the queue and the popup pool. Show attaches the callback to the PopupData,
 * enqueues it and starts the runner.
 */
namespace WelbeVel.UI.Impl
{
    using System;

    using UnityEngine;

    using WelbeVel.UI.Api;

    public static class PopupHandler
    {
        #region Fields
        /// <summary>
        /// These must match prefab paths under a Resources folder; a missing asset makes
        /// Resources.Load return null for that prefab.
        /// </summary>
        public const string PopupPrefabName = "Popup";
        public const string PopupButtonPrefabName = "Popup - Button";
        public const string PopupImagePrefabName = "Popup - Image";
        public const string PopupLabelPrefabName = "Popup - Label";
        #endregion Fields

        /// <summary>
        /// These are plain public delegate fields rather than events, so any code can assign or
        /// invoke them, and an assignment replaces earlier handlers.
        /// </summary>
        public static Action<string, PopupButtonType, PopupResultType> OnPopupShowEvent;
        public static Action<string> OnPopupHideEvent;

        private static PopupBase popupPrefab;
        private static PopupButton popupButtonPrefab;
        private static PopupImage popupImagePrefab;
        private static PopupLabel popupLabelPrefab;
        private static PopupPool<PopupBase> popupPool;
        private static PopupPool<PopupButton> popupButtonPool;
        private static PopupPool<PopupImage> popupImagePool;
        private static PopupPool<PopupLabel> popupLabelPool;
        private static PopupQueue queue;
        private static PopupRunner runner;

        /// <summary>
        /// Order matters here: the pools exist before the queue that takes them, and the queue
        /// exists before runner.Init.
        /// </summary>
        static PopupHandler()
        {
            popupPrefab = Resources.Load<PopupBase>(PopupPrefabName);
            popupButtonPrefab = Resources.Load<PopupButton>(PopupButtonPrefabName);
            popupImagePrefab = Resources.Load<PopupImage>(PopupImagePrefabName);
            popupLabelPrefab = Resources.Load<PopupLabel>(PopupLabelPrefabName);
            popupPool = new PopupPool<PopupBase>(popupPrefab);
            popupButtonPool = new PopupPool<PopupButton>(popupButtonPrefab);
            popupImagePool = new PopupPool<PopupImage>(popupImagePrefab);
            popupLabelPool = new PopupPool<PopupLabel>(popupLabelPrefab);
            queue = new PopupQueue(popupPool, popupButtonPool, popupImagePool, popupLabelPool);

            GameObject runnerGO = new GameObject("Popup Runner");
            runner = runnerGO.AddComponent<PopupRunner>();
            runner.Init(queue, popupPool);
        }

        #region IPopupHandler
        public static void Show(PopupBuilder popupBuilder, Action<PopupButtonType, PopupResultType> callback)
        {
            if (popupBuilder == null)
            {
                throw new ArgumentNullException("popupBuilder");
            }

            PopupHandler.Show(popupBuilder.Build(), callback);
        }

        /// <summary>
        /// A null popupData throws NullReferenceException at SetCallback; StartRunning is called on
        /// every Show.
        /// </summary>
        public static void Show(PopupData popupData, Action<PopupButtonType, PopupResultType> callback)
        {
            popupData.SetCallback(callback);
            queue.Enqueue(popupData);
            runner.StartRunning();
        }
        #endregion IPopupHandler
    }
}
