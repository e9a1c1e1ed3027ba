/*
 * The axis a Rotation spins about.
 */
public enum Direction
{
	Forward,
	Up,
	Right
}
