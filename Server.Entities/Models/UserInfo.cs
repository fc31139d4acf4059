/*
 * Defines the user entity stored in the User table, read and written through UserInfoHandler, with
 * Id inherited from DbObjectModel. Each setter records its column by name through m_ColumnUpdated,
 * but only when the value actually changes. It uses the same names UserInfoHandler passes when it
 * builds an update.
 */
using System;
using System.Runtime.Serialization;
using Leafing.Data.Common;
using Leafing.Data.Definition;
using Leafing.Data.Model.Handler;

namespace Server.Entities.Models {
	[Serializable]
	[Cacheable]
	[DbTable("User")]
	[InstanceHandler(typeof(UserInfoHandler))]
	public class UserInfo : DbObjectModel<UserInfo>, ISerializable {
		/// <summary>
		/// Backing fields the setters compare against before marking a column.
		/// </summary>
		private string loginName;
		private string loginPassword;
		private bool enabled;
		private string realName;
		private string jobNumber;
		private string phoneNumber;
		private DateTime createdOn;
		private DateTime? updatedOn;

		/// <summary>
		/// LoginName declares a length of 50; the other string columns declare none.
		/// </summary>
		[InstanceHandler(typeof(UserInfoLoginNameMemberHandler))]
		[Length(50)]
		public string LoginName {
			get { return loginName; }
			set {
				// String != compares contents, so assigning an equal string, or null over null,
				// leaves the column unmarked.
				if(value != loginName) {
					loginName = value;
					m_ColumnUpdated("LoginName");
				}
			}
		}

		[InstanceHandler(typeof(UserInfoLoginPasswordMemberHandler))]
		public string LoginPassword {
			get { return loginPassword; }
			set {
				if(value != loginPassword) {
					loginPassword = value;
					m_ColumnUpdated("LoginPassword");
				}
			}
		}

		[InstanceHandler(typeof(UserInfoEnabledMemberHandler))]
		public bool Enabled {
			get { return enabled; }
			set {
				if(value != enabled) {
					enabled = value;
					m_ColumnUpdated("Enabled");
				}
			}
		}

		[InstanceHandler(typeof(UserInfoRealNameMemberHandler))]
		public string RealName {
			get { return realName; }
			set {
				if(value != realName) {
					realName = value;
					m_ColumnUpdated("RealName");
				}
			}
		}

		[InstanceHandler(typeof(UserInfoJobNumberMemberHandler))]
		public string JobNumber {
			get { return jobNumber; }
			set {
				if(value != jobNumber) {
					jobNumber = value;
					m_ColumnUpdated("JobNumber");
				}
			}
		}

		[InstanceHandler(typeof(UserInfoPhoneNumberMemberHandler))]
		public string PhoneNumber {
			get { return phoneNumber; }
			set {
				if(value != phoneNumber) {
					phoneNumber = value;
					m_ColumnUpdated("PhoneNumber");
				}
			}
		}

		/// <summary>
		/// CreatedOn and UpdatedOn carry SpecialName; the handler fills them on insert and update
		/// through NewSpKeyValueDirect instead of reading these properties.
		/// </summary>
		[InstanceHandler(typeof(UserInfoCreatedOnMemberHandler))]
		[SpecialName]
		public DateTime CreatedOn {
			get { return createdOn; }
			set {
				if(value != createdOn) {
					createdOn = value;
					m_ColumnUpdated("CreatedOn");
				}
			}
		}

		[InstanceHandler(typeof(UserInfoUpdatedOnMemberHandler))]
		[SpecialName]
		public DateTime? UpdatedOn {
			get { return updatedOn; }
			set {
				// Lifted comparison: null against null counts as equal, and null against a date as
				// different, so clearing a set date marks the column.
				if(value != updatedOn) {
					updatedOn = value;
					m_ColumnUpdated("UpdatedOn");
				}
			}
		}

		/// <summary>
		/// Calls m_InitUpdateColumns before any property is set.
		/// </summary>
		public UserInfo() { m_InitUpdateColumns(); }

		#region ISerializable 成员

		/// <summary>
		/// Hands serialization of this instance to DynamicObjectReference.SerializeObject.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			DynamicObjectReference.SerializeObject(this, info, context);
		}

		#endregion
	}
}
