/// <summary>
/// Where the game is. The code names one state in several ways: only None, Login-side LOADING /
/// LoadingGame, Lobby and Logouting are ever set, and Lobby (set when loading ends) is the in-game
/// state that the Home, City, MainCity and IN_GAME checks wait for, so those share its value.
/// </summary>
public enum GameState
{
    None,
    Login,
    LoadingGame,
    LOADING = LoadingGame,
    Lobby,
    Home = Lobby,
    City = Lobby,
    MainCity = Lobby,
    IN_GAME = Lobby,
    Galaxy,
    Battle,
    Logouting
}
