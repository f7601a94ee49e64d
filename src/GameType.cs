/// <summary>The game's genre; TsAdsManager tags Game2D ad requests as child-directed.</summary>
public enum GameType { Game2D, Game3D }
