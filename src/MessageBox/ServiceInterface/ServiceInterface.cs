namespace Agilent.B1500.DialogboxInterface.ServiceInterface {
	using System;
	
	/// <summary>
	/// Object which runs Messagebox and returns the result.
	/// </summary>
	public interface IMessagebox {
		/// <summary>
		/// Activates Messagebox.
		/// </summary>
		/// <param name="message">Action of Messagebox.</param>
		/// <returns>Action of Messagebox</returns>
		MessageboxAction ActivateMessagebox(MessageboxAction message);
		
		/// <summary>
		/// Cancels Messagebox.
		/// </summary>
		void CancelMessagebox();
	}
	
	/// <summary>Information which notification sequence can get.</summary>
	public interface IMessageboxInterface {
		/// <summary>Information about notification message box.</summary>
		MessageboxInfo MessageboxInfo { set; get; }
		
		/// <summary>Gets all names of numeric variables.</summary>
		/// <returns>Names of numeric variables</returns>
		string[] GetNumericVariables();
		
		/// <summary>Gets all names of string variables.</summary>
		/// <returns>Names of string variables</returns>
		string[] GetStringVariables();
		
		/// <summary>Gets all names of vector variables.</summary>
		/// <returns>Names of vector variables</returns>
		string[] GetVectorVariables();
	}
	
	/// <summary>Provider to use Messagebox.</summary>
	public interface IDialogboxServiceProvider : IMessagebox {
		/// <summary>Registers Messagebox.</summary>
		/// <param name="messagebox">Registering Messagebox.</param>
		/// <exception cref="MessageboxAlreadyRegisteredException">
		/// Throws if Messagebox is already registered.</exception>
		void RegisterMessagebox(IMessagebox messagebox);
		
		/// <summary>Releases registered Messagebox.</summary>
		/// <exception cref="MessageboxNotAvailableException">
		/// Throws if Messagebox is not available.</exception>
		void ReleaseMessagebox();
	}
}
