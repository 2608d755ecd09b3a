/*
 * Tests the dialog-box service interface: describing a box and its buttons, saving to XML,
 * building an action, running a box through a provider, and sending the activation failure through
 * serialization. TestProvider and TestMessagebox are doubles. The provider forwards calls to
 * whatever box registered last, and the box always presses its last button and fails when
 * cancelled, so the run test can check that Release cancels the box once and reaches the provider
 * once.
 */
namespace Agilent.B1500.DialogboxInterface.ServiceInterface.Tests {
	using System;
	using System.IO;
	using System.Runtime.Remoting;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Xml.Serialization;
	using Xunit;
	
	/// <summary>Provider double: the caller's part, holding one box.</summary>
	public class TestProvider : MarshalByRefObject, IDialogboxServiceProvider {
		public IMessagebox Registered;
		/// <summary>
		/// Counts ReleaseMessagebox calls, letting the run test prove that a second Release never
		/// reaches the provider.
		/// </summary>
		public int Releases;
		
		public void RegisterMessagebox(IMessagebox messagebox) {
			Registered = messagebox;
		}
		
		public void ReleaseMessagebox() {
			Releases++;
			Registered = null;
		}
		
		public MessageboxAction ActivateMessagebox(MessageboxAction message) {
			return Registered.ActivateMessagebox(message);
		}
		
		public void CancelMessagebox() {
			Registered.CancelMessagebox();
		}
	}
	
	/// <summary>Message box double: presses its last button;
	/// its cancel fails, as a closed window's may.</summary>
	public class TestMessagebox : MessageboxBase {
		public int Cancels;
		
		public TestMessagebox(IDialogboxServiceProvider provider) : base(provider) {}
		
		public override MessageboxAction ActivateMessagebox(MessageboxAction message) {
			message.Buttons[message.Buttons.Length - 1].Pressed = true;
			return message;
		}
		
		public override void CancelMessagebox() {
			Cancels++;
			// Throws only after counting, so the run test sees that Release still deregisters the
			// box when its cancel fails.
			throw new InvalidOperationException();
		}
	}
	
	public class ServiceInterfaceTests {
		private static MessageboxInfo sample() {
			return new MessageboxInfo("Continue?", new ButtonInfo[] {
				new ButtonInfo("Yes", "YES"), new ButtonInfo("No", "NO") });
		}
		
		[Fact]
		public void DescribesMessageboxWithEachButtonOnceAndCopiesDeep() {
			MessageboxInfo info = sample();
			ButtonInfo yes = info.Buttons[0];
			// Adding a button that is already present returns its index, 0, instead of making a
			// second entry. The following Insert and assignment of buttons already in the list
			// must likewise leave the order Yes, No, which the next two asserts check.
			Assert.Equal(0, info.Buttons.Add(yes));
			info.Buttons.Insert(0, info.Buttons[1]);
			info.Buttons[1] = yes;
			Assert.Equal(2, info.Buttons.Count);
			Assert.Equal("No", info.Buttons[1].Label);
			
			// The copy is deep: renaming a copied button and adding to the copy's list leave the
			// original's label and its count of 2 unchanged.
			MessageboxInfo copy = info.Copy();
			copy.Buttons[0].Label = "Sure";
			copy.Buttons.Add(new ButtonInfo("Later"));
			Assert.Equal("Continue?", copy.Message);
			Assert.Equal("Yes", info.Buttons[0].Label);
			Assert.Equal(2, info.Buttons.Count);
		}
		
		[Fact]
		public void SavesAndLoadsMessageboxAsXml() {
			XmlSerializer serializer = new XmlSerializer(typeof(MessageboxInfo));
			StringWriter writer = new StringWriter();
			serializer.Serialize(writer, sample());
			MessageboxInfo loaded =
			(MessageboxInfo)serializer.Deserialize(new StringReader(writer.ToString()));
			Assert.Equal("Continue?", loaded.Message);
			Assert.Equal(2, loaded.Buttons.Count);
			Assert.Equal("No", loaded.Buttons[1].Label);
			Assert.Equal("NO", loaded.Buttons[1].StatusOutput);
		}
		
		[Fact]
		public void BuildsActionAndRefusesOneWithoutButtons() {
			// A null message becomes empty and a null button becomes an unpressed button with an
			// empty label, while a null or empty button array is refused.
			MessageboxAction action =
			new MessageboxAction(null, new ButtonAction[] { new ButtonAction("OK"), null });
			Assert.Equal(string.Empty, action.Message);
			Assert.Equal("OK", action.Buttons[0].Label);
			Assert.Equal(string.Empty, action.Buttons[1].Label);
			Assert.False(action.Buttons[1].Pressed);
			Assert.Throws<NoButtonConfigurationException>(() => new MessageboxAction("m", null));
			Assert.Throws<NoButtonConfigurationException>(
			() => new MessageboxAction("m", new ButtonAction[0]));
		}
		
		[Fact]
		public void RunsMessageboxThroughProviderAndReleasesItOnce() {
			Assert.Throws<ArgumentNullException>(() => new TestMessagebox(null));
			TestProvider provider = new TestProvider();
			// Published for remoting like the example's provider, and disconnected in finally so
			// it does not outlive the test.
			RemotingServices.Marshal(provider);
			try {
				TestMessagebox box = new TestMessagebox(provider);
				Assert.Same(box, provider.Registered);
				
				MessageboxAction result = provider.ActivateMessagebox(new MessageboxAction("Go?",
				new ButtonAction[] { new ButtonAction("Yes"), new ButtonAction("No") }));
				Assert.False(result.Buttons[0].Pressed);
				Assert.True(result.Buttons[1].Pressed);
				
				// Calling Release twice must cancel the box and release it from the provider only
				// once.
				box.Release();
				box.Release();
				Assert.Equal(1, box.Cancels);
				Assert.Equal(1, provider.Releases);
				Assert.Null(provider.Registered);
			} finally {
				RemotingServices.Disconnect(provider);
			}
		}
		
		[Fact]
		public void ExceptionKeepsTypeAndCauseAcrossRemoting() {
			InvalidOperationException cause = new InvalidOperationException("box closed");
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream stream = new MemoryStream();
			// A binary round trip must keep the exact exception type, the cause's message and the
			// type of the inner exception.
			formatter.Serialize(stream, new MessageboxActivationFailureException(cause));
			stream.Position = 0;
			DialogboxInterfaceException read = (DialogboxInterfaceException)formatter.Deserialize(stream);
			Assert.IsType<MessageboxActivationFailureException>(read);
			Assert.Equal("box closed", read.Message);
			Assert.IsType<InvalidOperationException>(read.InnerException);
		}
	}
}
