namespace WelbeVel.Ads.Utils
{
    // Named by HeyzapAdNetwork's using directive; nothing in it is used yet.
}
