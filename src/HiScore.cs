/// <summary>
/// One line of a high-score range: the player's name and points; in the range's sixth line, the range's
/// name and the player's place.
/// </summary>
public struct HiScore
{
	public string nazwa;
	public int pkt;
}
