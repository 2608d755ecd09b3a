/*
 * Reads a message-box description from the XML file named by the first argument, shows it on the
 * console and prints the status text of the button the user picks. ConsoleProvider is published
 * for remoting and holds at most one IMessagebox. Constructing a ConsoleMessagebox registers it
 * with that provider, the provider forwards ActivateMessagebox to it, and Release ends the
 * registration. Main therefore follows the order: publish, construct, activate, release.
 */
namespace Agilent.B1500.DialogboxInterface.Example {
	using System;
	using System.IO;
	using System.Runtime.Remoting;
	using System.Xml.Serialization;
	using Agilent.B1500.DialogboxInterface.ServiceInterface;
	
	/// <summary>
	/// Provider which holds one registered Messagebox.
	/// </summary>
	public class ConsoleProvider : MarshalByRefObject, IDialogboxServiceProvider {
		/// <summary>
		/// Null while no box is registered; registering, releasing and activating all check it, and
		/// cancelling does nothing when it is null.
		/// </summary>
		private IMessagebox messagebox;
		
		/// <summary>Registers Messagebox.</summary>
		public void RegisterMessagebox(IMessagebox messagebox) {
			if (this.messagebox != null) {
				throw new MessageboxAlreadyRegisteredException();
			}
			this.messagebox = messagebox;
		}
		
		/// <summary>Releases registered Messagebox.</summary>
		public void ReleaseMessagebox() {
			if (messagebox == null) {
				throw new MessageboxNotAvailableException();
			}
			messagebox = null;
		}
		
		/// <summary>Activates the registered Messagebox.</summary>
		public MessageboxAction ActivateMessagebox(MessageboxAction message) {
			if (messagebox == null) {
				throw new MessageboxNotAvailableException();
			}
			return messagebox.ActivateMessagebox(message);
		}
		
		/// <summary>Cancels the registered Messagebox.</summary>
		public void CancelMessagebox() {
			if (messagebox != null) {
				messagebox.CancelMessagebox();
			}
		}
	}
	
	/// <summary>
	/// Messagebox which shows on the console and reads the pressed button
	/// from the standard input.
	/// </summary>
	public class ConsoleMessagebox : MessageboxBase {
		/// <summary>Initializes this object and registers it to provider.</summary>
		public ConsoleMessagebox(IDialogboxServiceProvider provider) : base(provider) {}
		
		/// <summary>Shows the message and the numbered buttons,
		/// and presses the button whose number is read.</summary>
		public override MessageboxAction ActivateMessagebox(MessageboxAction message) {
			Console.WriteLine(message.Message);
			for (int i = 0; i < message.Buttons.Length; i++) {
				Console.WriteLine((i + 1) + ": " + message.Buttons[i].Label);
			}
			try {
				// Buttons are numbered from 1, so input 2 presses Buttons[1]. Non-numeric input,
				// end of input (a null line) and a number outside 1..Length each raise a
				// SystemException, which is wrapped so callers see only the interface's failure
				// type.
				int number = int.Parse(Console.ReadLine());
				message.Buttons[number - 1].Pressed = true;
			} catch (SystemException e) {
				throw new MessageboxActivationFailureException(e);
			}
			return message;
		}
		
		/// <summary>Says that the Messagebox was cancelled.</summary>
		public override void CancelMessagebox() {
			Console.WriteLine("Messagebox cancelled.");
		}
	}
	
	/// <summary>
	/// Shows the message box described in the XML file named as the argument.
	/// </summary>
	public static class Program {
		/// <summary>Entry point.</summary>
		public static int Main(string[] args) {
			try {
				MessageboxInfo info;
				using (StreamReader reader = new StreamReader(args[0])) {
					info = (MessageboxInfo)new XmlSerializer(typeof(MessageboxInfo)).Deserialize(reader);
				}
				ConsoleProvider provider = new ConsoleProvider();
				RemotingServices.Marshal(provider);
				ConsoleMessagebox messagebox = new ConsoleMessagebox(provider);
				try {
					// Button actions are built in the same order as info.Buttons, so index i of
					// the result maps back to the status text of button i.
					ButtonAction[] buttons = new ButtonAction[info.Buttons.Count];
					for (int i = 0; i < buttons.Length; i++) {
						buttons[i] = new ButtonAction(info.Buttons[i].Label);
					}
					MessageboxAction result =
					provider.ActivateMessagebox(new MessageboxAction(info.Message, buttons));
					for (int i = 0; i < buttons.Length; i++) {
						if (result.Buttons[i].Pressed) {
							Console.WriteLine(info.Buttons[i].StatusOutput);
						}
					}
				} finally {
					// Runs even when activation throws, so the provider is always left without a
					// registered box.
					messagebox.Release();
				}
				return 0;
			} catch (DialogboxInterfaceException e) {
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
				return 1;
			}
		}
	}
}
