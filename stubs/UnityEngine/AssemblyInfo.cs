// Stand-in for the Unity engine: lets the player (the host) and the Google Play Games stand-in reach the engine's inner state.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("player")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GooglePlayGames")]
