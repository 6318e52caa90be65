using System;
using System.Collections.Generic;

namespace Fentevo.Models
{
	/// <summary>The protocol a display text is encoded for (FentevoDisplayText.GetBytes).</summary>
	public enum CommunicationProtocol { fentevoV9 }
}
