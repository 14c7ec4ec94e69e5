/*
 * Empty component that marks the parent objects DigitalContent moves its DCObject under.
 */
using neptune.core;

namespace managers.digitalContent
{
	public class DigitalContentContainer : NBehaviour 
	{ 	
		
	}
}
