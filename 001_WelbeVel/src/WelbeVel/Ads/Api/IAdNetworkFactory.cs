/*
 * Resolves one ad network from a description and parameters, or returns an array of networks.
 */
namespace WelbeVel.Ads.Api
{
    public interface IAdNetworkFactory
    {
        #region Methods
        IAdNetwork GetService(string description, params object[] parameters);

        IAdNetwork[] GetServices();
        #endregion Methods
    }
}
