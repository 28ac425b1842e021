namespace WelbeVel.UI.Impl
{
    using System.Collections.Generic;

    using UnityEngine;

    /// <summary>
    /// Hands out active copies of its prefab, reusing the ones taken back before making new ones.
    /// The copies live for the whole run, as the pool does, so a level change keeps them.
    /// </summary>
    public class PopupPool<T> where T : Component
    {
        private readonly T prefab;
        private readonly Stack<T> pooled = new Stack<T>();

        #region Constructors
        public PopupPool(T prefab)
        {
            this.prefab = prefab;
        }
        #endregion Constructors

        #region Public methods
        public T Get()
        {
            T item = this.pooled.Count > 0 ? this.pooled.Pop() : Object.Instantiate(this.prefab);
            Object.DontDestroyOnLoad(item.gameObject);
            item.gameObject.SetActive(true);
            return item;
        }

        /// <summary>
        /// Hides the item and takes it off its parent until it is handed out again.
        /// </summary>
        public void Return(T item)
        {
            item.gameObject.SetActive(false);
            item.transform.SetParent(null);
            this.pooled.Push(item);
        }
        #endregion Public methods
    }
}
