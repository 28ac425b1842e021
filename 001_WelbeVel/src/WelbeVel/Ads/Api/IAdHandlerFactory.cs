/*
 * Produces an IAdHandler from a description string and variable-length parameters.
 */
namespace WelbeVel.Ads.Api
{
    public interface IAdHandlerFactory
    {
        #region Methods

        IAdHandler GetService(string description, params object[] parameters);

        #endregion Methods
    }
}
