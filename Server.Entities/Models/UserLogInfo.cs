/*
 * Defines a log entry stored in the UserLog table: a user id, an action, content text, a result
 * flag and a creation time. Its setters track changes like UserInfo's, and its rows map through
 * UserLogInfoHandler.
 */
using System;
using System.Runtime.Serialization;
using Leafing.Data.Common;
using Leafing.Data.Definition;
using Leafing.Data.Model.Handler;

namespace Server.Entities.Models {
	[Serializable]
	[Cacheable]
	[DbTable("UserLog")]
	[InstanceHandler(typeof(UserLogInfoHandler))]
	public class UserLogInfo : DbObjectModel<UserLogInfo>, ISerializable {
		private long userId;
		private string action;
		private string content;
		private bool result;
		private DateTime createdOn;

		/// <summary>
		/// UserId is a plain long, not a reference to a UserInfo object, so no relation loading
		/// applies.
		/// </summary>
		[InstanceHandler(typeof(UserLogInfoUserIdMemberHandler))]
		public long UserId {
			get { return userId; }
			set {
				if(value != userId) {
					userId = value;
					m_ColumnUpdated("UserId");
				}
			}
		}

		[InstanceHandler(typeof(UserLogInfoActionMemberHandler))]
		public string Action {
			get { return action; }
			set {
				if(value != action) {
					action = value;
					m_ColumnUpdated("Action");
				}
			}
		}

		[InstanceHandler(typeof(UserLogInfoContentMemberHandler))]
		public string Content {
			get { return content; }
			set {
				if(value != content) {
					content = value;
					m_ColumnUpdated("Content");
				}
			}
		}

		[InstanceHandler(typeof(UserLogInfoResultMemberHandler))]
		public bool Result {
			get { return result; }
			set {
				if(value != result) {
					result = value;
					m_ColumnUpdated("Result");
				}
			}
		}

		/// <summary>
		/// SpecialName: on insert the handler supplies this value instead of reading the property,
		/// and updates never write it.
		/// </summary>
		[InstanceHandler(typeof(UserLogInfoCreatedOnMemberHandler))]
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

		/// <summary>
		/// Starts change tracking through m_InitUpdateColumns before any setter runs.
		/// </summary>
		public UserLogInfo() { m_InitUpdateColumns(); }

		#region ISerializable 成员

		/// <summary>
		/// Delegates serialization to DynamicObjectReference.SerializeObject.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			DynamicObjectReference.SerializeObject(this, info, context);
		}

		#endregion
	}
}
