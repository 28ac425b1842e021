/*
 * Holds Unity UI text settings for a label, such as text, font, wrapping, best-fit sizes and
 * shadow and outline effects, together with a string dictionary. Build returns a new
 * PopupLabelData from its parameterless constructor. Dispose drops the font and material
 * references once.
 */
namespace WelbeVel.UI.Impl
{
    using System;
    using System.Collections.Generic;

    using UnityEngine;
    using UnityEngine.UI;

    using WelbeVel.UI.Api;

    public class PopupLabelBuilder : IDisposable
    {
        #region Fields
        string text;
        Color color;
        Material material;
        bool raycastTarget;
        float lineSpacing;
        bool richText;
        Font font;
        int fontSize;
        FontStyle fontStyle;
        TextAnchor alignment;
        bool alignByGeometry;
        HorizontalWrapMode horizontalOverflow;
        VerticalWrapMode verticalOverflow;
        bool bestFit;
        int bestMinSize;
        int bestMaxSize;
        Color shadowEffectColor;
        Vector2 shadowEffectDistance;
        bool shadowUseGraphicAlpha;
        Color outlineEffectColor;
        Vector2 outlineEffectDistance;
        bool outlineUseGraphicAlpha;

        Dictionary<string, string> values;
        #endregion Fields
        #region Constructors
        public PopupLabelBuilder()
        {
            this.values = new Dictionary<string, string>();
        }
        #endregion Constructors
        #region Setters

        /// <summary>
        /// Each call returns a separate PopupLabelData instance.
        /// </summary>
        public PopupLabelData Build()
        {
            return new PopupLabelData();
        }
        #endregion Setters
        #region IDisposable Support
        bool disposedValue = false;

        /// <summary>
        /// Runs only if Dispose() was not called, because Dispose() suppresses finalization.
        /// </summary>
        ~PopupLabelBuilder()
        {
            this.Dispose(false);
        }
        /// <summary>
        /// The disposing branch is empty, so both Dispose() and the finalizer clear font and
        /// material, and disposedValue limits this to one run.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                }

                font = null;
                material = null;

                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }

}
