/*
 * Exposes an OnKilled event for code that reacts to a kill.
 */
using System;

public interface IDeath
{
	event EventHandler OnKilled;
}
