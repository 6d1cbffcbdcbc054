/*
 * Declares a class whose constructor and Save method do nothing.
 */
using System;
using Console = System.Console;

namespace ValnoNo
{
	public class Files
	{
		public Files()
		{
			
		}

		public void Save() 
		{
						
		}
	}
}
