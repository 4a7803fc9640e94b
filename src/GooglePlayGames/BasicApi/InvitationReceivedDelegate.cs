/*
 * Delegate that receives an incoming multiplayer invitation and a flag saying whether to
 * auto-accept it.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
