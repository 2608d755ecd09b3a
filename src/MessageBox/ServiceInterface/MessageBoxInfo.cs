/*
 * Describes a message box to show: a message and a ButtonInfoCollection, with a null message
 * turned into string.Empty and a null button list into an empty collection. For XML serialization,
 * Message and Buttons are hidden and MessageboxInfoSet carries a snapshot with the buttons as a
 * plain array; assigning it rebuilds both fields through initClass. Copy goes through the
 * protected constructor, which copies each ButtonInfo.
 */
namespace Agilent.B1500.DialogboxInterface.ServiceInterface {
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// Type containing the information about message box.
	/// </summary>
	[Serializable]
	public class MessageboxInfo {
		private string message;
		private ButtonInfoCollection buttons;
		
		/// <summary>
		/// Initializes a default <code>MessageboxInfo</code> class instance.
		/// Message is set to <code>string.Empty</code> and Buttons to empty collection.
		/// </summary>
		public MessageboxInfo() : this(string.Empty) {}
		
		/// <summary>
		/// Initializes a <code>MessageboxInfo</code> class instance.
		/// </summary>
		/// <param name="message">Message string.</param>
		public MessageboxInfo(string message) : this(message, null) {}
		
		/// <summary>
		/// Initializes a <code>MessageboxInfo</code> class instance.
		/// </summary>
		/// <param name="message">
		/// Message string.
		/// If null is assigned, set <code>string.Empty</code>.
		/// </param>
		/// <param name="buttons">
		/// Buttons.
		/// </param>
		public MessageboxInfo(string message, ButtonInfo[] buttons) {
			initClass(message, buttons);
		}
		
		/// <summary>
		/// Initializes a <code>MessageboxInfo</code> class instance.
		/// </summary>
		protected MessageboxInfo(MessageboxInfo info) {
			// The button collection is duplicated with fresh ButtonInfo copies, so editing the
			// copy's buttons leaves the original untouched.
			initClass(info.message, info.buttons.Copy());
		}
		
		#region Serialize methods
		/// <summary>
		/// Serialization information of this class.
		/// </summary>
		[Serializable]
		public class MessageboxInformationSet {
			/// <summary>Message.</summary>
			public string Message;
			/// <summary>Buttons information.</summary>
			public ButtonInfo[] Buttons;
			
			/// <summary>Initializes a default instance.</summary>
			public MessageboxInformationSet() {}
			/// <summary>Initializes a instance
			/// with the given information.</summary>
			/// <param name="message">Message.</param>
			/// <param name="buttons">Buttons information.</param>
			public MessageboxInformationSet(string message, ButtonInfo[] buttons) {
				Message = message;
				Buttons = buttons;
			}
		}

		private void initClass(string message, ButtonInfo[] buttons) {
			// Always starts from a new empty collection, then appends the array as given through
			// AddRange, so repeated or null entries are kept, and a null array gives zero buttons.
			initClass(message, (ButtonInfoCollection)null);
			if (buttons != null) {
				this.buttons.AddRange(buttons);
			}
		}
		
		private void initClass(string message, ButtonInfoCollection buttons) {
			this.message = message != null ? message : string.Empty;
			// Replaces the collection object, so a reference taken earlier from Buttons no longer
			// reflects this instance once MessageboxInfoSet is assigned.
			this.buttons = buttons != null ? buttons : new ButtonInfoCollection();
		}
		
		/// <summary>
		/// Message.
		/// </summary>
		[XmlIgnore]
		public string Message {
			get {
				return message;
			}
			set {
				message = value != null ? value : string.Empty;
			}
		}
		
		/// <summary>
		/// Buttons.
		/// </summary>
		[XmlIgnore]
		public ButtonInfoCollection Buttons {
			get {
				return buttons;
			}
		}
		
		/// <summary>Serialization information.</summary>
		public MessageboxInformationSet MessageboxInfoSet {
			get {
				return getMessageboxInfoSet();
			}
			set {
				setMessageboxInfoSet(value);
			}
		}
		
		private MessageboxInformationSet getMessageboxInfoSet() {
			// The array holds the same ButtonInfo references as the collection, not copies.
			ButtonInfo[] buttons = new ButtonInfo[Buttons.Count];
			Buttons.CopyTo(buttons);
			return new MessageboxInformationSet(Message, buttons);
		}
		
		private void setMessageboxInfoSet(MessageboxInformationSet infoSet) {
			// A null set is ignored; a set whose Buttons is null yields an empty collection.
			if (infoSet != null) {
				initClass(infoSet.Message, infoSet.Buttons);
			}
		}
		#endregion
		
		/// <summary>
		/// Gets the deep copy of this MessageboxInfo.
		/// </summary>
		/// <returns>Deep copy of this MessageboxInfo.</returns>
		public MessageboxInfo Copy() {
			return new MessageboxInfo(this);
		}
	}
}
