/*
 * Gives the device's push token, which Sistema.Logar sends with each login.
 */
namespace PelvoTix.Interfaces
{
    public interface IPushNotification
    {
        string GetToken();
    }
}
