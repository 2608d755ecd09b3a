/*
 * Base for a message box implementation that registers itself as the single message box of a
 * dialog box service provider and keeps remoting leases alive. Construction calls
 * RegisterMessagebox and then enrolls this object as a sponsor of the provider's lease; Release
 * cancels, releases the registration, drops the sponsorship and clears the provider. Subclasses
 * supply ActivateMessagebox and CancelMessagebox.
 */
namespace Agilent.B1500.DialogboxInterface.ServiceInterface {
	using System;
	using System.Runtime.Remoting;
	using System.Runtime.Remoting.Lifetime;

	/// <summary>
	/// Object which runs Messagebox and returns the result.
	/// <para>
	/// Only one Messagebox can be activate at once.
	/// On activating while another Messagebox is active,
	/// MessageboxAlreadyRegisteredException is thrown.
	/// </para>
	/// </summary>
	public abstract class MessageboxBase : MarshalByRefObject, IMessagebox, ISponsor {
		/// <exclude/>
		private const int renewalTime = 60; // Sec
		
		/// <exclude/>
		private IDialogboxServiceProvider provider;
		
		/// <exclude/>
		public abstract MessageboxAction ActivateMessagebox(MessageboxAction message);
		
		/// <exclude/>
		public abstract void CancelMessagebox();
		
		/// <summary>
		/// Initializes this object and register it to provider object.
		/// </summary>
		/// <exception cref="MessageboxAlreadyRegisteredException">
		/// Messagebox is already registered.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// Provider is null.
		/// </exception>
		public MessageboxBase(IDialogboxServiceProvider provider) {
			// Registration comes first, so if the provider throws
			// MessageboxAlreadyRegisteredException no sponsor is registered and the provider field
			// stays unset.
			if (provider != null) {
				provider.RegisterMessagebox(this);
				createSponsor(provider);
				this.provider = provider;
			} else {
				throw new ArgumentNullException();
			}
		}
		
		/// <summary>
		/// Releases the messagebox on the service provider.
		/// </summary>
		public void Release() {
			// The provider field is cleared at the end, so a second Release call does nothing.
			if (provider != null) {
				try {
					// SystemException-derived failures from the subclass's cancel are swallowed so
					// the provider is still released and the sponsorship removed.
					CancelMessagebox();
				} catch (SystemException) {
				}
				provider.ReleaseMessagebox();
				discardSponsor(provider);
				provider = null;
			}
		}
		
		/// <exclude/>
		public override object InitializeLifetimeService() {
			ILease lease = (ILease)base.InitializeLifetimeService();
			// Lease times can only be set while the lease is still Initial: 60 seconds to start,
			// renewed to 60 seconds on each call, with 10 seconds allowed for sponsors to answer.
			if (lease.CurrentState == LeaseState.Initial) {
				lease.InitialLeaseTime = TimeSpan.FromSeconds(renewalTime);
				lease.RenewOnCallTime = TimeSpan.FromSeconds(renewalTime);
				lease.SponsorshipTimeout = TimeSpan.FromSeconds(10);
			}
			return lease;
		}
		
		/// <exclude/>
		public TimeSpan Renewal(ILease lease) {
			// Called by a lease this object sponsors when that lease is about to expire; each call
			// extends it by another 60 seconds for as long as the sponsorship stays registered.
			return TimeSpan.FromSeconds(renewalTime);
		}
		
		private void createSponsor(IDialogboxServiceProvider provider) {
			// Only a MarshalByRefObject provider has a lease, so for any other provider no
			// sponsorship is set up.
			if (provider is MarshalByRefObject) {
				ILease lease =
				(ILease)RemotingServices.GetLifetimeService(provider as MarshalByRefObject);
				if (lease != null) {
					lease.Register(this);
				}
			}
		}
		
		private void discardSponsor(IDialogboxServiceProvider provider) {
			if (provider is MarshalByRefObject) {
				// Failures while unregistering are ignored so that Release still completes.
				try {
					ILease lease =
					(ILease)RemotingServices.GetLifetimeService(provider as MarshalByRefObject);
					if (lease != null) {
						lease.Unregister(this);
					}
				} catch (SystemException) {
				}
			}
		}
	}
}
