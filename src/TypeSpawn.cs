// How SpawnSystem123 places points: one at a time, or evenly along a line.
public enum TypeSpawn
{
    Point,
    Line
}
