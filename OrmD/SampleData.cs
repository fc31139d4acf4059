/*
 * Defines the persisted SampleData entity. Each of its five column properties reports a real
 * change through m_ColumnUpdated. The InstanceHandler attributes hand row loading and per-member
 * access to the classes in Mapping. Serialization is passed on to DynamicObjectReference.
 */
using System;
using System.Data.Common;
using Leafing.Data.Model;
using Leafing.Data.Definition;
using System.Runtime.Serialization;
using Leafing.Data.Model.Handler;
using Leafing.Data.Common;

namespace OrmD {
    [Cacheable]
	[InstanceHandler(typeof(Mapping.SampleDataInstanceHandler))]
	[Serializable]
	public class SampleData : DbObjectModel<SampleData>, ISerializable {
		private String name;
		private DateTime joinDate;
		private bool enabled;
		private String addon;
		private int next;
		[Length(50)]
		[InstanceHandler(typeof(Mapping.NameMemberHandler))]
		public String Name {
			get { return name; }
			set {
				// Only a changed value is reported, so assigning "a" to a Name already holding "a"
				// leaves the column unmarked; string != compares contents, not references.
				if (value != name) {
					name = value;
					m_ColumnUpdated("Name");
				}
			}
		}
		[InstanceHandler(typeof(Mapping.JoinDateMemberHandler))]
		public DateTime JoinDate {
			get { return joinDate; }
			set {
				if (value != joinDate) {
					joinDate = value;
					m_ColumnUpdated("JoinDate");
				}
			}
		}
		[InstanceHandler(typeof(Mapping.EnabledMemberHandler))]
		public bool Enabled {
			get { return enabled; }
			set {
				if (value != enabled) {
					enabled = value;
					m_ColumnUpdated("Enabled");
				}
			}
		}
		[InstanceHandler(typeof(Mapping.AddonMemberHandler))]
		public String Addon {
			get { return addon; }
			set {
				if (value != addon) {
					addon = value;
					m_ColumnUpdated("Addon");
				}
			}
		}
		[InstanceHandler(typeof(Mapping.NextMemberHandler))]
		public int Next {
			get { return next; }
			set {
				if (value != next) {
					next = value;
					m_ColumnUpdated("Next");
				}
			}
		}
		/// <summary>
		/// m_InitUpdateColumns runs after the base constructor and before any setter can call
		/// m_ColumnUpdated.
		/// </summary>
		public SampleData() : base() {
			m_InitUpdateColumns();
		}
		#region ISerializable Members
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			DynamicObjectReference.SerializeObject(this, info, context);
		}
		#endregion
	}
}
