/// <summary>
/// Named constants for swipe directions, game states, sound effects, 3D model identifiers and music
/// tracks; no entry sets a value, so each one's underlying int is its zero-based position, and
/// inserting or reordering entries renumbers those after it.
/// </summary>
public enum SwipeDirection{NONE ,LEFT,RIGHT,UP,DOWN};

public enum GameState{
	PreGame,
	OnGame,
	GameEnded,
	/// <summary>
	/// None is 3 here, not zero as with SwipeDirection.NONE, so default(GameState) is PreGame.
	/// </summary>
	None,
	LIMITED_DISTANCE
}

public enum MenuSounds{
	CameraClick
}

public enum GameSounds{
	BarritasDash,
	ChocorrolesDash,
	PinguinosDash,
	SolvimexDash,
	Dash,
	Die,
	LevelCompletionFragment,
	DashFragment,
	Jump,
	RememberMe
}

public enum GameplayElementsSounds{
	CrashPipe,
	CrashWoddenBarrel,
	CrashWoddenBox,
	CrashWoddenTable
}

public enum Model3DNames{
	ZOMBIE,
	EYE,
	WORM,
	PUMPKIN,
	GHOSTS,
	FRANKENSTEIN,
	SOLVIMEX_POSTER,
	SOLVIMEX_CAJA,
	SOLVIMEX_ZOMBIE,
	PINGUINO_ZOMBIE,
	LOBO,
	ZOMBIE_2015,
	SOLVIMEX_CAJA_PRIZE,
	FRANKENAPOLITANO,
	MEGASOLVIMEX,
	LABORATORIOPINGUINO,
	LOBOCHOCOROL,
	LAPIDASUBMARINO,
	RANDOM
}

public enum MusicTracks{
	MainTheme,
	BarritasTheme,
	PinguinosTheme,
	ChocorrolesTheme,
	SkateTheme,
	BarritasAmbiente,
	PinguinosAmbiente,
	ChocorrolesAmbiente,
	SkateAmbiente,
	Halloween,
	ARMusic
}
