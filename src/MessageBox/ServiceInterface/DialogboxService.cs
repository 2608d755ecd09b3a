/*
 * Data types exchanged with the message box service: ButtonInfo and ButtonInfoCollection describe
 * the buttons to show, while ButtonAction and MessageboxAction carry a message with each button's
 * label and pressed flag. Every string setter and constructor turns null into string.Empty, so
 * readers of Label, StatusOutput and Message never see null. ButtonInfo hides its plain properties
 * from XmlSerializer and exposes a nested ButtonInformationSet instead, rebuilt on each read and
 * applied on each write. ButtonInfoCollection keeps each ButtonInfo reference at most once through
 * Add, Insert and the indexer. The exception types all derive from DialogboxInterfaceException, so
 * one catch of that type covers all of them.
 */
namespace Agilent.B1500.DialogboxInterface.ServiceInterface {
	using System;
	using System.Collections;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Agilent.B1500.Nls;
	
	/// <summary>
	/// Action of message box button.
	/// </summary>
	[Serializable]
	public class ButtonAction {
		/// <summary>
		/// Never null after construction: the constructor maps a null label to string.Empty, so
		/// ButtonAction() and ButtonAction(null) both end up with an empty label.
		/// </summary>
		private string label;
		/// <summary>
		/// The only mutable field; the label is fixed at construction while this flag can still be
		/// changed later through Pressed.
		/// </summary>
		private bool pressed;
		
		/// <summary>
		/// Initializes a default button action instance.
		/// Label is set to <code>string.Empty</code> and
		/// pressed flag is set to false.
		/// </summary>
		public ButtonAction() : this(null) { }
		
		/// <summary>
		/// Initializes a button action instance
		/// which represents the button with the given label and
		/// set pressed flag to false.
		/// </summary>
		/// <param name="label">Button label.</param>
		public ButtonAction(string label) : this(label, false) { }
		
		/// <summary>
		/// Initializes a button action
		/// which represents the button with the given label and pressed flag.
		/// </summary>
		/// <param name="label">Button label.</param>
		/// <param name="pressed">Whether the button was pressed.</param>
		public ButtonAction(string label, bool pressed) {
			this.label = label != null ? label : string.Empty;
			this.pressed = pressed;
		}
		
		/// <summary>Button label.</summary>
		public string Label { get { return label; } }
		
		/// <summary>Whether the button was pressed.</summary>
		public bool Pressed {
			get {
				return pressed;
			}
			set {
				pressed = value;
			}
		}
	}
	
	/// <summary>
	/// Type containing the information which message box buttons has.
	/// </summary>
	[Serializable]
	public class ButtonInfo {
		/// <summary>
		/// Both fields are kept non-null by initClass and the property setters, which all replace
		/// null with string.Empty.
		/// </summary>
		private string label;
		private string statusOutput;
		
		/// <summary>
		/// Initializes a default <code>ButtonInfo</code> class instance.
		/// Label and StatusOutput are set to <code>string.Empty</code>;
		/// </summary>
		public ButtonInfo() : this(null) { }
		
		/// <summary>
		/// Initializes a <code>ButtonInfo</code> class instance with label.
		/// StatusOutput is set to <code>string.Empty</code>;
		/// </summary>
		/// <param name="label">Button label.
		/// If null is assigned, set <code>string.Empty</code>.</param>
		public ButtonInfo(string label) : this(label, null) { }
		
		/// <summary>
		/// Initializes a <code>ButtonInfo</code> class instance.
		/// </summary>
		/// <param name="label">Button label.
		/// If null is assigned, set <code>string.Empty</code>.</param>
		/// <param name="statusOutput">String written to status when
		/// this button pressed, if this button is not part of a set of
		/// mutually exclusive buttons.</param>
		public ButtonInfo(string label, string statusOutput) {
			// Shares initClass with setButtonInfoSet, so construction and deserialization apply
			// the same null-to-empty rule.
			initClass(label, statusOutput);
		}
		
		#region Serialize methods
		/// <summary>
		/// Serialization information of this class.
		/// </summary>
		[Serializable]
		public class ButtonInformationSet {
			/// <summary>Button label.</summary>
			public string Label;
			/// <summary>String written to status when this button pressed,
			/// if this button is not part of a set of mutually
			/// exclusive buttons.</summary>
			public string StatusOutput;
			
			/// <summary>Initializes a default instance.</summary>
			public ButtonInformationSet() {}
			/// <summary>Initializes a instance
			/// with the given information.</summary>
			/// <param name="label">Button label.</param>
			/// <param name="statusOutput">String written to status when
			/// this button pressed, if this button is not part of a set of
			/// mutually exclusive buttons.</param>
			public ButtonInformationSet(string label, string statusOutput) {
				// Stored as given, nulls included; ButtonInfo turns nulls into string.Empty only
				// when the set is applied back through setButtonInfoSet.
				Label = label;
				StatusOutput = statusOutput;
			}
		}
		
		/// <summary>
		/// The single place that assigns both fields together; for example initClass(null, "x")
		/// leaves Label as string.Empty and StatusOutput as "x".
		/// </summary>
		private void initClass(string label, string statusOutput) {
			this.label = label != null ? label : string.Empty;
			this.statusOutput = statusOutput != null ? statusOutput : string.Empty;
		}
		
		/// <summary>
		/// Button label.
		/// </summary>
		[XmlIgnore]
		public string Label {
			get {
				return label;
			}
			set {
				label = value != null ? value : string.Empty;
			}
		}
		
		/// <summary>
		/// String written to status when this button pressed,
		/// if this button is not part of a set of mutually exclusive buttons.
		/// </summary>
		[XmlIgnore]
		public string StatusOutput {
			get {
				return statusOutput;
			}
			set {
				statusOutput = value != null ? value : string.Empty;
			}
		}
		
		/// <summary>Serialization information.</summary>
		public ButtonInformationSet ButtonInfoSet {
			// This is the member XmlSerializer writes and reads for ButtonInfo, since Label and
			// StatusOutput carry XmlIgnore; the getter builds a fresh snapshot on every read, so
			// changing fields of the returned object does not change this ButtonInfo.
			get {
				return getButtonInfoSet();
			}
			set {
				// Assigning null leaves the current label and status output untouched, because
				// setButtonInfoSet ignores a null set.
				setButtonInfoSet(value);
			}
		}
		
		private ButtonInformationSet getButtonInfoSet() {
			return new ButtonInformationSet(Label, StatusOutput);
		}
		
		private void setButtonInfoSet(ButtonInformationSet infoSet) {
			// A null set is ignored rather than resetting the fields to empty.
			if (infoSet != null) {
				initClass(infoSet.Label, infoSet.StatusOutput);
			}
		}
		#endregion
		
		/// <summary>
		/// Gets the deep copy of this ButtonInfo.
		/// </summary>
		/// <returns>Deep copy of this ButtonInfo.</returns>
		public ButtonInfo Copy() {
			// A member-by-member copy; both fields are strings, which are immutable, so the copy
			// shares no changeable state with the original.
			return (ButtonInfo)MemberwiseClone();
		}
		
	}
	
	/// <summary>
	/// List which contains message box buttons information.
	/// </summary>
	[Serializable]
	public class ButtonInfoCollection : CollectionBase {
		/// <summary>
		/// Initializes a <code>ButtonInfoCollection</code> instance as empty.
		/// </summary>
		public ButtonInfoCollection() : base() { }
		
		/// <summary>
		/// Initializes a <code>ButtonInfoCollection</code> with
		/// deep copy of elements of specified collection.
		/// </summary>
		/// <param name="infos">Deep copy of elements of this collection.</param>
		protected ButtonInfoCollection(ButtonInfoCollection infos) {
			// Each source element is copied and passed through Add; because ButtonInfo does not
			// override Equals, Add compares by reference, so every fresh copy is accepted, while
			// several null entries collapse to one null since IndexOf finds the first.
			foreach (ButtonInfo info in infos) {
				Add((info != null) ? info.Copy() : info);
			}
		}
		
		/// <summary>
		/// Adds element to the last of this collection.
		/// </summary>
		/// <param name="info">ButtonInfo to add.</param>
		/// <returns>A zero-based index of the ButtonInfo is added.</returns>
		public int Add(ButtonInfo info) {
			// Equality is by reference, as ButtonInfo does not override Equals: Add(a) gives 0,
			// Add(b) gives 1, and Add(a) again returns 0 with Count still 2; two distinct
			// instances with equal labels are both stored.
			int index = IndexOf(info);
			if (index < 0) {
				index = List.Add(info);
			}
			return index;
		}
		
		/// <summary>
		/// Adds the elements of a <code>ButtonInfoCollection</code>
		/// to the end of this collection.
		/// </summary>
		/// <param name="infos">
		/// The <code>ButtonInfoCollection</code> whose elements
		/// should be added to the collection
		/// </param>
		public void AddRange(ButtonInfoCollection infos) {
			// Writes to InnerList directly, so this path skips the duplicate check in Add and the
			// CollectionBase insert hooks that List triggers; every element, repeats and nulls
			// included, is appended, and a null argument makes ArrayList.AddRange throw
			// ArgumentNullException.
			InnerList.AddRange(infos);
		}
		
		/// <summary>
		/// Adds the elements of an array to the end of this collection.
		/// </summary>
		/// <param name="infos">
		/// The array whose elements should be added to the collection.
		/// </param>
		public void AddRange(ButtonInfo[] infos) {
			// Same as the collection overload: elements are appended exactly as given, without the
			// duplicate check.
			InnerList.AddRange(infos);
		}
		
		/// <summary>
		/// Determines whether a ButtonInfo is in this collection.
		/// </summary>
		/// <param name="info">ButtonInfo to locate.</param>
		/// <returns>true if item is found in this collection;
		/// otherwise, false.</returns>
		public bool Contains(ButtonInfo info) {
			return List.Contains(info);
		}
		
		/// <summary>
		/// Returns the zero-based index of the first occurrence of a
		/// ButtonInfo in this collection.
		/// </summary>
		/// <param name="info">ButtonInfo to locate.</param>
		/// <returns>
		/// Zero-based index of the first occurrence of a ButtonInfo instance
		/// in this collection. If not found, -1.
		/// </returns>
		public int IndexOf(ButtonInfo info) {
			// Compared by reference through the underlying list; -1 when the instance is absent.
			return List.IndexOf(info);
		}
		
		/// <summary>
		/// Inserts an item to this collection at the specified index.
		/// </summary>
		/// <param name="index">
		/// Zero-based index at which value should be inserted.
		/// </param>
		/// <param name="info">ButtonInfo to insert.</param>
		public void Insert(int index, ButtonInfo info) {
			// An instance already present is not inserted again and the call does nothing, even
			// for a different index; the index is only range-checked by List.Insert when insertion
			// actually happens.
			if (!this.Contains(info)) {
				List.Insert(index, info);
			}
		}
		
		/// <summary>
		/// Removes the first occurrence of a specified ButtonInfo
		/// from this collection.
		/// </summary>
		/// <param name="info">ButtonInfo to remove.</param>
		public void Remove(ButtonInfo info) {
			// Removing an instance that is absent is a silent no-op.
			if (Contains(info)) {
				List.Remove(info);
			}
		}
		
		/// <summary>
		/// Gets or sets the specified index contained in
		/// this collection as ButtonInfo.
		/// </summary>
		public ButtonInfo this[int index] {
			get {
				// An index outside 0 to Count - 1 makes the underlying list throw
				// ArgumentOutOfRangeException.
				return (ButtonInfo)List[index];
			}
			set {
				// If value already sits anywhere in the collection, including at this same index,
				// the assignment is skipped without error, so this setter never puts one instance
				// into two slots.
				if (!this.Contains(value)) {
					List[index] = value;
				}
			}
		}
		
		/// <summary>
		/// Copies the entire ButtonInfoCollection to a one-dimensional
		/// Array of type ButtonInfo, starting at the beginning of the target array.
		/// </summary>
		/// <param name="infos">
		/// The one-dimensional Array of type ButtonInfo that
		/// is the destination of the elements copied from
		/// ButtonInfoCollection.
		/// The Array must have zero-based indexing.
		/// </param>
		public void CopyTo(ButtonInfo[] infos) {
			// Copies references, not ButtonInfo copies; the target array needs room for Count
			// elements or ArrayList.CopyTo throws.
			InnerList.CopyTo(infos);
		}
		
		/// <summary>
		/// Gets the deep copy of this ButtonInfoCollection.
		/// </summary>
		/// <returns>Deep copy of this ButtonInfoCollection.</returns>
		public ButtonInfoCollection Copy() {
			// Delegates to the protected copying constructor, so the result holds fresh ButtonInfo
			// copies in the same order.
			return new ButtonInfoCollection(this);
		}
	}
	
	/// <summary>
	/// Exception caused by DialogboxInterface.
	/// </summary>
	[Serializable]
	public class DialogboxInterfaceException : NlsException {
		/// <summary>Initializes a default exception instance.</summary>
		public DialogboxInterfaceException() {}
		
		/// <summary>Initializes a exception instance
		/// with SystemException instance.</summary>
		public DialogboxInterfaceException(SystemException e) : base(e) {}
		
		/// <summary>Initializes a exception instance
		/// with DialogboxInterfaceException instance.</summary>
		public DialogboxInterfaceException(DialogboxInterfaceException e) :
		base(e) { }
		
		/// <summary>
		/// Initializes a exception instance with the given information.
		/// </summary>
		public DialogboxInterfaceException(SerializationInfo info,
		StreamingContext context) : base(info, context) {}
	}
	
	/// <summary>
	/// Exception caused when notification operation fails.
	/// </summary>
	[Serializable]
	public class MessageboxActivationFailureException : DialogboxInterfaceException {
		/// <summary>Initializes a default exception instance.</summary>
		public MessageboxActivationFailureException() {}
		
		/// <summary>Initializes a exception instance
		/// with SystemException instance.</summary>
		public MessageboxActivationFailureException(SystemException e) : base(e) {}
		
		/// <summary>Initializes a exception instance
		/// with DialogboxInterfaceException instance.</summary>
		public MessageboxActivationFailureException(DialogboxInterfaceException e) :
		base(e) { }
		
		/// <summary>
		/// Initializes a exception instance with the given information.
		/// </summary>
		public MessageboxActivationFailureException(SerializationInfo info,
		StreamingContext context) : base(info, context) {}
	}
	
	/// <summary>
	/// Exception caused on activating when Messagebox is already registered.
	/// </summary>
	[Serializable]
	public class MessageboxAlreadyRegisteredException : DialogboxInterfaceException {
		/// <summary>Initializes a default exception instance.</summary>
		public MessageboxAlreadyRegisteredException() {}
		
		/// <summary>Initializes a exception instance
		/// with SystemException instance.</summary>
		public MessageboxAlreadyRegisteredException(SystemException e) : base(e) {}
		
		/// <summary>Initializes a exception instance
		/// with DialogboxInterfaceException instance.</summary>
		public MessageboxAlreadyRegisteredException(DialogboxInterfaceException e) :
		base(e) { }
		
		/// <summary>
		/// Initializes a exception instance with the given information.
		/// </summary>
		public MessageboxAlreadyRegisteredException(SerializationInfo info,
		StreamingContext context) : base(info, context) {}
	}
	
	/// <summary>Action of message box for notification.</summary>
	[Serializable]
	public class MessageboxAction {
		/// <summary>
		/// Never null; the constructor maps null to string.Empty.
		/// </summary>
		private string message;
		/// <summary>
		/// Never null or empty after construction and holds no null entries; it is the same array
		/// object the caller passed in.
		/// </summary>
		private ButtonAction[] buttons;
		
		/// <summary>Initializes a instance with message
		/// and the buttons in which pressed status was set.</summary>
		/// <param name="message">Message.</param>
		/// <param name="buttons">Action of buttons.
		/// Each button has Label and Pressed.</param>
		/// <exception cref="NoButtonConfigurationException">
		/// There is no button configuration.</exception>
		public MessageboxAction(string message, ButtonAction[] buttons) {
			this.message = message != null ? message : string.Empty;
			// A null or zero-length array is rejected with NoButtonConfigurationException, so
			// Buttons always has at least one element.
			if (buttons != null && buttons.Length > 0) {
				for (int i = 0; i < buttons.Length; i++) {
					ButtonAction button = buttons[i];
					// Null slots are replaced in the caller's own array with a default
					// ButtonAction (empty label, not pressed); for example {null, a} becomes {new
					// ButtonAction(), a} in the array the caller still holds.
					buttons[i] = (button != null) ? button : new ButtonAction();
				}
				// The reference is stored without copying, so later changes the caller makes to
				// the array's elements also show up in Buttons.
				this.buttons = buttons;
			} else {
				throw new NoButtonConfigurationException();
			}
		}
		
		/// <summary>Message.</summary>
		public string Message { get {return message;} }
		
		/// <summary>Action of buttons.
		/// Each button has Label and Pressed.</summary>
		public ButtonAction[] Buttons { get {return buttons;} }
	}
	
	/// <summary>Exception caused on Activating
	/// when Messagebox is not available</summary>
	[Serializable]
	public class MessageboxNotAvailableException : DialogboxInterfaceException {
		/// <summary>Initializes a default exception instance.</summary>
		public MessageboxNotAvailableException() {}
		
		/// <summary>Initializes a exception instance
		/// with SystemException instance.</summary>
		public MessageboxNotAvailableException(SystemException e) : base(e) {}
		
		/// <summary>Initializes a exception instance
		/// with DialogboxInterfaceException instance.</summary>
		public MessageboxNotAvailableException(DialogboxInterfaceException e) : base(e) { }
		
		/// <summary>
		/// Initializes a exception instance with the given information.
		/// </summary>
		public MessageboxNotAvailableException(SerializationInfo info,
		StreamingContext context) : base(info, context) {}
	}
	
	/// <summary>
	/// Exception caused when there is no button configuration for message box.
	/// </summary>
	[Serializable]
	public class NoButtonConfigurationException : DialogboxInterfaceException {
		/// <summary>Initializes a default exception instance.</summary>
		public NoButtonConfigurationException() {}
		
		/// <summary>Initializes a exception instance
		/// with SystemException instance.</summary>
		public NoButtonConfigurationException(SystemException e) : base(e) {}
		
		/// <summary>Initializes a exception instance
		/// with DialogboxInterfaceException instance.</summary>
		public NoButtonConfigurationException(DialogboxInterfaceException e) :
		base(e) { }
		
		/// <summary>
		/// Initializes a exception instance with the given information.
		/// </summary>
		public NoButtonConfigurationException(SerializationInfo info,
		StreamingContext context) : base(info, context) {}
	}
}
