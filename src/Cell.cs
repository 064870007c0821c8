/*
 * A grid cell's visited flag and four wall flags; every new cell starts with all four walls up.
 */
using System;

[Serializable]
public class Cell
{
	public bool visited;
	public bool top = true;
	public bool bottom = true;
	public bool right = true;
	public bool left = true;
}
