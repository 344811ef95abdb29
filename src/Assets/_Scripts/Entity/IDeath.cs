using System;

/// <summary>A unit that tells its attackers when it dies.</summary>
public interface IDeath
{
	event EventHandler OnKilled;
}
