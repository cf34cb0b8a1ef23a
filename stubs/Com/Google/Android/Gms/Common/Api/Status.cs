// Stand-in for Google Play Services' Status class, which Result.getStatus returns; nothing here
// reads one.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }
}
