/*
 * Collects button, image and label data plus a popup name through chained calls, then Build turns
 * them into a PopupData. Each Add and Set method returns the builder itself. Each Add overload
 * funnels into the one taking a data object, which swaps null for a default-constructed instance,
 * so the lists never hold null. The static helpers chain the same calls to produce stock OK,
 * Yes/No and Yes/No/Close popups. Dispose empties and nulls the lists, after which Add and Build
 * throw NullReferenceException.
 */
namespace WelbeVel.UI.Impl
{
    using System;
    using System.Collections.Generic;

    using WelbeVel.UI.Api;

    public class PopupBuilder : IDisposable
    {
        /// <summary>
        /// Kept in insertion order, which Build carries into the arrays; for example, the Yes/No
        /// helper yields buttons [Yes, No].
        /// </summary>
        private List<PopupButtonData> buttons;
        private List<PopupImageData> images;
        private List<PopupLabelData> labels;
        private string popupName;
        private bool autoHide;


        #region Constructors
        public PopupBuilder()
        {
            this.buttons = new List<PopupButtonData>();
            this.images = new List<PopupImageData>();
            this.labels = new List<PopupLabelData>();
        }
        #endregion Constructors

        #region Setters

        /// <summary>
        /// ToArray copies each list, so adding after a Build does not change that PopupData, though
        /// the element objects are shared. popupName is null unless SetPopupName ran.
        /// </summary>
        public PopupData Build()
        {
            return new PopupData(this.popupName, this.buttons.ToArray(), this.images.ToArray(), this.labels.ToArray());
        }

        #endregion Setters

        #region Public methods

        /// <summary>
        /// Starts from a plain PopupButtonData(callback) and replaces it with the matching default
        /// for Yes, No, Close or Oke; any other button type keeps the plain one. For example, Oke
        /// becomes DefaultOkButton(callback).
        /// </summary>
        public PopupBuilder AddButton(Action callback, PopupButtonType buttonType)
        {
            PopupButtonData buttonData = new PopupButtonData(callback);
            switch (buttonType)
            {
                case PopupButtonType.Yes:
                    buttonData = PopupButtonData.DefaultYesButton(callback);
                    break;
                case PopupButtonType.No:
                    buttonData = PopupButtonData.DefaultNoButton(callback);
                    break;
                case PopupButtonType.Close:
                    buttonData = PopupButtonData.DefaultCloseButton(callback);
                    break;
                case PopupButtonType.Oke:
                    buttonData = PopupButtonData.DefaultOkButton(callback);
                    break;
                default:
                    break;
            }

            this.AddButton(buttonData);

            return this;
        }

        /// <summary>
        /// The constructor receives imageData before labelData, the reverse of this method's
        /// parameter order, so check the constructor before reordering anything.
        /// </summary>
        public PopupBuilder AddButton(string name, PopupButtonType buttonType, PopupResultType resultType, Action callback, PopupLabelData labelData, PopupImageData imageData, PopupImageData iconData)
        {
            this.AddButton(new PopupButtonData(name, buttonType, resultType, callback, imageData, labelData, iconData));
            return this;
        }

        /// <summary>
        /// A null data object is replaced with an empty PopupButtonData rather than rejected, so
        /// each call adds exactly one button.
        /// </summary>
        public PopupBuilder AddButton(PopupButtonData data)
        {
            if (data == null)
            {
                data = new PopupButtonData();
            }

            this.buttons.Add(data);

            return this;
        }

        public PopupBuilder AddImage(PopupImageType imageType, UnityEngine.Sprite sprite, UnityEngine.Color color)
        {
            this.AddImage(new PopupImageData(imageType, sprite, color));

            return this;
        }

        /// <summary>
        /// Same null substitution as for buttons, using an empty PopupImageData.
        /// </summary>
        public PopupBuilder AddImage(PopupImageData data)
        {
            if (data == null)
            {
                data = new PopupImageData();
            }

            this.images.Add(data);

            return this;
        }

        public PopupBuilder AddLabel(PopupLabelType labelType, string message, UnityEngine.Color color)
        {
            this.AddLabel(new PopupLabelData(labelType, message, color));

            return this;
        }

        /// <summary>
        /// Same null substitution, using an empty PopupLabelData.
        /// </summary>
        public PopupBuilder AddLabel(PopupLabelData data)
        {
            if (data == null)
            {
                data = new PopupLabelData();
            }

            this.labels.Add(data);

            return this;
        }

        public PopupBuilder SetPopupName(string popupName)
        {
            this.popupName = popupName;
            return this;
        }

        #endregion Public methods
        #region Statics
        /// <summary>
        /// Adds the OK button, then a black Title label and a black Description label, and builds
        /// at once, so the caller only receives the PopupData.
        /// </summary>
        public static PopupData DefaultOkePopup(Action callback, string title, string desciption)
        {
            return new PopupBuilder()
                .SetPopupName("Default - OK")
                .AddButton(callback, PopupButtonType.Oke)
                .AddLabel(PopupLabelType.Title, title, UnityEngine.Color.black)
                .AddLabel(PopupLabelType.Description, desciption, UnityEngine.Color.black)
                .Build();
        }

        public static PopupData DefaultYesNoPopup(Action yesCallback, Action noCallback, string title, string desciption)
        {
            return new PopupBuilder()
                .SetPopupName("Default - YesNo")
                .AddButton(yesCallback, PopupButtonType.Yes)
                .AddButton(noCallback, PopupButtonType.No)
                .AddLabel(PopupLabelType.Title, title, UnityEngine.Color.black)
                .AddLabel(PopupLabelType.Description, desciption, UnityEngine.Color.black)
                .Build();
        }

        /// <summary>
        /// The buttons come out as [Yes, No, Close] in that order, each with its own callback.
        /// </summary>
        public static PopupData DefaultYesNoWithClosePopup(Action yesCallback, Action noCallback, Action closeCallback, string title, string desciption)
        {
            return new PopupBuilder()
                .SetPopupName("Default - YesNoClose")
                .AddButton(yesCallback, PopupButtonType.Yes)
                .AddButton(noCallback, PopupButtonType.No)
                .AddButton(closeCallback, PopupButtonType.Close)
                .AddLabel(PopupLabelType.Title, title, UnityEngine.Color.black)
                .AddLabel(PopupLabelType.Description, desciption, UnityEngine.Color.black)
                .Build();
        }
        #endregion

        #region IDisposable Support
        #region Fields
        /// <summary>
        /// Set by the first Dispose, so any second Dispose does nothing.
        /// </summary>
        bool disposedValue = false;
        #endregion Fields

        #region Destructors
        /// <summary>
        /// Runs only when Dispose() was not called, since Dispose() suppresses finalization; it
        /// still clears the lists.
        /// </summary>
        ~PopupBuilder()
        {
            this.Dispose(false);
        }
        #endregion Destructors

        /// <summary>
        /// The disposing branch is empty, so both paths do the same work: clear the three lists,
        /// drop them and mark the builder disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                }

                this.buttons.Clear();
                this.images.Clear();
                this.labels.Clear();
                this.buttons = null;
                this.images = null;
                this.labels = null;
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
