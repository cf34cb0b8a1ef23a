/*
 * Declares a result type whose one method returns its Status.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result 
    {
        Status getStatus();
    }
}
