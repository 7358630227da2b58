using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// The part of the library a user message comes from.
	/// </summary>
	public enum ProgramModule
	{
		BaseMsUtils,
		Atomic
	}

	/// <summary>
	/// A message for the user; MessageId is the BaseMsUtilsMessage value.
	/// </summary>
	public interface IUserMessage
	{
		ProgramModule Module { get; }
		int MessageId { get; }
		string Message { get; }
	}

	public class UserMessage : IUserMessage
	{
		public UserMessage(ProgramModule module, BaseMsUtilsMessage messageId)
		{
			Module = module;
			MessageId = (int)messageId;
		}

		public ProgramModule Module { get; private set; }
		public int MessageId { get; private set; }

		/// <summary>
		/// The text of resource BaseMsUtilsMessage_{MessageId}.
		/// </summary>
		public string Message
		{
			get
			{
				return global::Agilent.MassSpectrometry.Properties.Resources.ResourceManager.GetString(
					"BaseMsUtilsMessage_" + MessageId, global::Agilent.MassSpectrometry.Properties.Resources.Culture);
			}
		}
	}

	/// <summary>
	/// An error that carries messages for the user.
	/// </summary>
	public class MSDAApplicationException : Exception
	{
		public MSDAApplicationException(IUserMessage message)
			: base(message.Message)
		{
			UserMessages = new List<IUserMessage> { message };
		}

		public IList<IUserMessage> UserMessages { get; private set; }
	}
}
