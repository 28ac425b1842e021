namespace WelbeVel.Models
{
    // Named by IAdHandler's using directive; nothing in it is used yet.
}
