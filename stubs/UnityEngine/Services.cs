// Stand-in for the Unity engine (not Unity's code): Social as a plain local sign-in service, and
// Network as one local peer to which the host can add one remote peer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Authentication succeeds for a local player; scores and achievements are kept and logged.</summary>
	public static class Social
	{
		public class LocalUser
		{
			public bool authenticated { get; internal set; }
			public string userName { get { return authenticated ? "Local Player" : ""; } }
			/// <summary>
			/// Authentication always succeeds at once with true in this stub, unlike Unity, where
			/// the platform's sign-in gives the result.
			/// </summary>
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}

		public static LocalUser localUser = new LocalUser();
		public static readonly List<KeyValuePair<string, long>> Scores = new List<KeyValuePair<string, long>>();
		public static readonly List<string> Achievements = new List<string>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Scores.Add(new KeyValuePair<string, long>(board, score));
			Debug.Log("Score " + score + " reported to " + board);
			callback(localUser.authenticated);
		}

		public static void ReportProgress(string achievement, double progress, Action<bool> callback)
		{
			Achievements.Add(achievement);
			Debug.Log("Achievement " + achievement + " at " + progress + "%");
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Leaderboard: " + string.Join(", ", Scores.Select(s => s.Key + " " + s.Value)));
		}

		public static void ShowAchievementsUI() { Debug.Log("Achievements: " + string.Join(", ", Achievements)); }

		internal static void Reset() { localUser = new LocalUser(); Scores.Clear(); Achievements.Clear(); }
	}

	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }

	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute { }

	public struct NetworkPlayer
	{
		public int id;
		public NetworkPlayer(int id) { this.id = id; }
	}

	public class NetworkView : Behaviour
	{
		public NetworkPlayer owner;
		public bool isMine { get { return owner.id == Network.player.id; } }
	}

	/// <summary>The local peer serves the game; Network.Instantiate makes objects that it owns.</summary>
	public static class Network
	{
		/// <summary>
		/// The peer starts as Server in this stub, unlike Unity, where peerType is Disconnected
		/// until a server starts or a connection is made.
		/// </summary>
		public static NetworkPeerType peerType = NetworkPeerType.Server;
		public static bool isClient { get { return peerType == NetworkPeerType.Client; } }
		public static NetworkPlayer player { get { return new NetworkPlayer(0); } }
		static readonly List<KeyValuePair<Object, NetworkView>> instantiated = new List<KeyValuePair<Object, NetworkView>>();

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			return InstantiateFor(player, prefab, position, rotation);
		}

		/// <summary>The host's remote peer joins: its copy of what the local peer instantiated.</summary>
		public static NetworkPlayer AddRemotePeer(Vector3 position)
		{
			NetworkPlayer remote = new NetworkPlayer(1);
			foreach (Object prefab in instantiated.Where(i => i.Value.isMine).Select(i => i.Key).ToList())
				InstantiateFor(remote, prefab, position, Quaternion.identity);
			return remote;
		}

		static Object InstantiateFor(NetworkPlayer owner, Object prefab, Vector3 position, Quaternion rotation)
		{
			GameObject source = prefab is Component ? ((Component)prefab).gameObject : (GameObject)prefab;
			source.GetComponent<NetworkView>().owner = owner;
			Object copy = Object.Instantiate(prefab, position, rotation);
			GameObject go = copy is Component ? ((Component)copy).gameObject : (GameObject)copy;
			instantiated.Add(new KeyValuePair<Object, NetworkView>(prefab, go.GetComponent<NetworkView>()));
			return copy;
		}

		public static void Disconnect(int timeout)
		{
			peerType = NetworkPeerType.Disconnected;
			Debug.Log("Disconnected from the network");
		}

		/// <summary>
		/// Does nothing in this stub, unlike Unity, which removes that player's buffered RPCs in
		/// the group.
		/// </summary>
		public static void RemoveRPCs(NetworkPlayer owner, int group) { }

		internal static void Reset() { peerType = NetworkPeerType.Server; instantiated.Clear(); }

		public static void DestroyPlayerObjects(NetworkPlayer owner)
		{
			foreach (NetworkView view in instantiated.Select(i => i.Value).Where(v => v && v.owner.id == owner.id).ToList())
				Object.Destroy(view.gameObject);
		}
	}
}
