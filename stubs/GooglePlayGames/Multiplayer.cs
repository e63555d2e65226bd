// Stand-in for the Play Games plugin's real-time multiplayer (GooglePlayGames.BasicApi.Multiplayer):
// creating a room reports setup progress (20, 50) and then a connected room to the listener at once;
// sent messages are recorded in PlayGamesState.Messages; no network.
using UnityEngine;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    public class Invitation { }

    public class Participant { }

    public interface RealTimeMultiplayerListener
    {
        void OnRoomSetupProgress(float percent);
        void OnRoomConnected(bool success);
        void OnLeftRoom();
        void OnParticipantLeft(Participant participant);
        void OnPeersConnected(string[] participantIds);
        void OnPeersDisconnected(string[] participantIds);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }

    public class RealTimeMultiplayerClient
    {
        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
            => Connect(listener);

        public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
            => Connect(listener);

        public void SendMessageToAll(bool reliable, byte[] data) => PlayGamesState.Messages.Add(data);

        public void ShowWaitingRoomUI() => Debug.Log("Play Games waiting room");

        static void Connect(RealTimeMultiplayerListener listener)
        {
            if (listener == null) return;
            listener.OnRoomSetupProgress(20);
            listener.OnRoomSetupProgress(50);
            listener.OnRoomConnected(true);
        }
    }
}
