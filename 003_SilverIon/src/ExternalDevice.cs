/*
 * Holds one external device's settings in a name-keyed property bag with two layers: committed
 * values and pending edits. The typed properties read and write through the indexer. On read, a
 * pending edit takes priority over a committed value. On write, the value is recorded as pending
 * unless the device is initializing or in ignore-dirty mode. Commit moves pending values into the
 * committed set and writes each one to IonAPIConfiguration under a "Component.key" name; Revert
 * discards them. PropertyChanged reports every indexer write to bindings, while the static
 * TransactionalPropertyChanged reports the user-editable fields of every instance and is held back
 * while IsInitializing is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using SilverIon.Resources;

namespace SilverIon
{
    public class ExternalDevice : INotifyPropertyChanged
    {
        public ExternalDevice()
        {
        }

        /// <summary>
        /// Committed values: those written during initialization or in ignore-dirty mode, plus
        /// whatever Commit has moved here.
        /// </summary>
        private Dictionary<string, object> m_Properties = new Dictionary<string, object>();
        /// <summary>
        /// Pending edits that have not been committed yet. An entry here shadows a committed value
        /// of the same name, and any entry makes IsDirty true.
        /// </summary>
        private Dictionary<string, object> m_DirtyProperties = new Dictionary<string, object>();
        /// <summary>
        /// One lock guards both dictionaries across the indexer, IsDirty, Commit and Revert.
        /// </summary>
        private object m_LockObject = new object();
        private bool m_IsInitializing;
        /// <summary>
        /// Model, Url, DeviceState and DeviceStateColor set this flag around their single write so
        /// the write lands in the committed set, then clear it again.
        /// </summary>
        private bool m_IgnoreDirty = false;

        /// <summary>
        /// Reads return the pending value first, then the committed value, then null. For example,
        /// with "Name" committed as "A" and pending as "B", the getter returns "B" until Commit or
        /// Revert runs.
        /// </summary>
        public object this[string name]
        {
            get
            {
                lock (m_LockObject)
                {
                    if (m_DirtyProperties.ContainsKey(name))
                        return m_DirtyProperties[name];
                    else if (m_Properties.ContainsKey(name))
                        return m_Properties[name];
                }
                return null;
            }
            set
            {
                lock (m_LockObject)
                {
                    // While initializing or ignoring dirty tracking, writes go straight to the
                    // committed set so these values never mark the device dirty.
                    if (IsInitializing || m_IgnoreDirty)
                    {
                        m_Properties[name] = value;
                    }
                    else
                    {
                        // The != here is the object operator, so it compares references: only a
                        // write of the very same instance as the stored value is skipped.
                        if (m_DirtyProperties.ContainsKey(name))
                        {
                            if (m_DirtyProperties[name] != value)
                                m_DirtyProperties[name] = value;
                        }
                        else if (m_Properties.ContainsKey(name))
                        {
                            if (m_Properties[name] != value)
                                m_DirtyProperties[name] = value;
                        }
                        else
                        {
                            // A name with no value in either set always starts out as a pending
                            // edit.
                            m_DirtyProperties[name] = value;
                        }
                    }
                }
                // This fires after the lock is released, on every write, including unchanged
                // values and writes that went straight to the committed set.
                NotifyPropertyChanged(name);
            }
        }
        
        /// <summary>
        /// While this is true, indexer writes become the committed baseline rather than pending
        /// edits, and TransactionalNotifyPropertyChanged stays silent.
        /// </summary>
        public bool IsInitializing
        {
            get
            {
                return m_IsInitializing;
            }
            set
            {
                m_IsInitializing = value;
            }
        }

        /// <summary>
        /// Commit reads Component as the prefix of every configuration key it writes, so a pending
        /// Component value is the one used.
        /// </summary>
        public string Component
        {
            get
            {
                return (string)this["Component"];
            }
            set
            {
                this["Component"] = value;
            }
        }

        public string Name
        {
            get
            {
                return (string)this["Name"];
            }
            set
            {
                this["Name"] = value;
                // Raised in addition to the PropertyChanged that the indexer already fired.
                TransactionalNotifyPropertyChanged("Name");
            }
        }

        public string Board
        {
            get
            {
                return (string)this["Board"];
            }
            set
            {
                this["Board"] = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return (string)this["IpAddress"];
            }
            set
            {
                this["IpAddress"] = value;
                TransactionalNotifyPropertyChanged("IpAddress");
            }
        }

        public string HttpPort
        {
            get
            {
                return ((string)this["HttpPort"]);
            }
            set
            {
                this["HttpPort"] = value;
                TransactionalNotifyPropertyChanged("HttpPort");
            }
        }

        public string Username
        {
            get
            {
                return (string)this["Username"];
            }

            set
            {
                this["Username"] = value;
                TransactionalNotifyPropertyChanged("Username");
            }
        }

        public string Password
        {
            get
            {
                return (string)this["Password"];
            }

            set
            {
                this["Password"] = value;
                TransactionalNotifyPropertyChanged("Password");
            }
        }

        public string ProtocolDisplay
        {
            get
            {
                // An empty or null Protocol maps to the "NotDefined" entry of the protocol table.
                if (string.IsNullOrEmpty(Protocol))
                    return IonAPIConstants.POSSIBLE_DEVICE_PROTOCOL["NotDefined"];
                else
                    return IonAPIConstants.POSSIBLE_DEVICE_PROTOCOL[Protocol];
            }
        }

        public string Protocol
        {
            get
            {
                return (string)this["Protocol"];
            }
            set
            {
                this["Protocol"] = value;
                // Storing the derived text through the indexer raises PropertyChanged for
                // "ProtocolDisplay". Outside initialization it also becomes a pending entry, so
                // Commit writes it to configuration too.
                this["ProtocolDisplay"] = ProtocolDisplay;
            }
        }

        public string Model
        {
            get
            {
                return (string)this["Model"];
            }
            set
            {
                // Model never becomes pending, so Commit never sends it.
                m_IgnoreDirty = true;
                this["Model"] = value;
                m_IgnoreDirty = false;
            }
        }

        public string Url
        {
            get
            {
                return (string)this["Url"];
            }
            set {
                // Url skips dirty tracking but still raises the transactional event, unless the
                // device is initializing.
                m_IgnoreDirty = true;
                this["Url"] = value;
                TransactionalNotifyPropertyChanged("Url");
                m_IgnoreDirty = false;
            }
        }

        public string PrimaryH264Profile
        {
            get
            {
                return (string)this["PrimaryH264Profile"];
            }
            set
            {
                this["PrimaryH264Profile"] = value;
                TransactionalNotifyPropertyChanged("PrimaryH264Profile");
            }
        }
        public string SecondaryH264Profile
        {
            get
            {
                return (string)this["SecondaryH264Profile"];
            }
            set
            {
                this["SecondaryH264Profile"] = value;
                TransactionalNotifyPropertyChanged("SecondaryH264Profile");
            }
        }
        public string PrimaryMJPEGProfile
        {
            get
            {
                return (string)this["PrimaryMJPEGProfile"];
            }
            set
            {
                this["PrimaryMJPEGProfile"] = value;
                TransactionalNotifyPropertyChanged("PrimaryMJPEGProfile");
            }
        }

        public string DeviceState
        {
            get
            {
                return (string)this["DeviceState"];
            }
            set
            {
                // Both sides are strings here, so this comparison checks values; setting the same
                // state again does nothing and raises no events.
                if ((string)this["DeviceState"] != value)
                {
                    m_IgnoreDirty = true;
                    this["DeviceState"] = value;
                    m_IgnoreDirty = false;
                    TransactionalNotifyPropertyChanged("DeviceState");
                    // DeviceStateDisplayString is computed rather than stored in the bag, so it
                    // gets its own notification whenever the state changes.
                    NotifyPropertyChanged("DeviceStateDisplayString");
                }
            }
        }

        public string DeviceStateDisplayString
        {
            get
            {
                // An empty or null state yields an empty string, not a table lookup.
                if (string.IsNullOrEmpty(DeviceState))
                    return string.Empty;
                else
                    return IonAPIConstants.POSSIBLE_DEVICE_CONNSTATUS[DeviceState];
            }
        }

        public Brush DeviceStateColor
        {
            get
            {
                return (Brush)this["DeviceStateColor"];
            }
            set
            {
                // The brush is display-only and never becomes pending.
                m_IgnoreDirty = true;
                this["DeviceStateColor"] = value;
                m_IgnoreDirty = false;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Static, so every ExternalDevice shares one set of handlers; the sender argument
        /// identifies which device changed.
        /// </summary>
        public static event PropertyChangedEventHandler TransactionalPropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void TransactionalNotifyPropertyChanged(String propertyName)
        {
            if (!m_IsInitializing && TransactionalPropertyChanged != null)
            {
                TransactionalPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns true whenever there is at least one uncommitted edit.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                lock (m_LockObject)
                {
                    if (m_DirtyProperties.Count > 0)
                        return true;
                }
                return false;
            }
        }
        
        /// <summary>
        /// Copies each pending value into the committed set and writes it to configuration. A
        /// pending "IpAddress" on component "cam1", for example, goes out as "cam1.ipaddress" with
        /// its value converted to a string.
        /// </summary>
        public void Commit()
        {
            lock (m_LockObject)
            {
                foreach(KeyValuePair<string, object> Entry in m_DirtyProperties)
                {
                    m_Properties[Entry.Key] = Entry.Value;
                    IonAPIConfiguration.UpdateComponentValue(Component + "." + Entry.Key.ToLower(), Convert.ToString(Entry.Value));
                }
                // The keys are copied before Clear so they can still be announced afterwards;
                // bindings then re-read them and get the newly committed values.
                string[] Properties = m_DirtyProperties.Keys.ToArray();
                m_DirtyProperties.Clear();
                foreach (String PropertyName in Properties)
                {
                    NotifyPropertyChanged(PropertyName);
                }
            }
        }

        /// <summary>
        /// Drops pending edits and leaves the committed set untouched. The notifications make
        /// bindings re-read each name, which now returns the committed value, or null for a name
        /// that was only ever pending.
        /// </summary>
        public void Revert()
        {
            lock (m_LockObject)
            {
                String[] Properties = m_DirtyProperties.Keys.ToArray();
                m_DirtyProperties.Clear();
                foreach (String PropertyName in Properties)
                {
                    NotifyPropertyChanged(PropertyName);
                }
            }
        }
    }
}
