/*
 * A single Init entry point taking an untyped parameter list that each implementation interprets.
 */
namespace WelbeVel.Ads.Api
{
    public interface IAdNetworkInit
    {
        #region Methods

        void Init(params object[] parameters);

        #endregion Methods
    }
}
