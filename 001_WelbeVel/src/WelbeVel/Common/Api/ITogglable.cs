#region

using System;

#endregion

namespace WelbeVel.Common.Api
{
    /// <summary>
    /// Something that can be switched on and off, and tells when it is.
    /// </summary>
    public interface ITogglable
    {
        event Action<bool> OnStateChanged;

        bool State { get; }

        void SetState(bool state);

        void Toggle();
    }
}
