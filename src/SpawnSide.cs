/// <summary>
/// Names the two spawn sides; for Left, GameController mirrors the killed hero.
/// </summary>
public enum SpawnSide { Left, Right }
