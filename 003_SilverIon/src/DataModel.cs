/*
 * Holds notification settings as a small transactional model. Each Notification keeps committed
 * values and staged edits in two name-keyed dictionaries, and its typed properties read and write
 * through a string indexer that prefers the staged value. Writes made while IsInitializing is true
 * go straight to the committed store. Later writes are staged until Commit copies them over and
 * sends each one to IonAPIConfiguration, or until Revert drops them. Triggers exist both as a
 * comma-separated string property and as a dictionary of NotificationTrigger objects rebuilt from
 * that string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Text;

namespace SilverIon
{
    /// <summary>
    /// One trigger entry: a source name and an optional filter, written as "source;filter" in the
    /// trigger string.
    /// </summary>
    public class NotificationTrigger
    {
        public string TriggerSource;
        public string TriggerFilterSource;
    }

    public class Notification : INotifyPropertyChanged
    {
        /// <summary>
        /// m_Properties holds committed values and m_DirtyProperties holds staged edits not yet
        /// committed. m_Triggers is keyed by trigger source and mirrors the Triggers string.
        /// </summary>
        private Dictionary<string, object> m_Properties = new Dictionary<string, object>();
        private Dictionary<string, object> m_DirtyProperties = new Dictionary<string, object>();
        private Dictionary<string, NotificationTrigger> m_Triggers = new Dictionary<string, NotificationTrigger>();
        private bool m_IsInitializing = false;
        /// <summary>
        /// Guards both value dictionaries. A lock is re-entrant for the same thread, so Revert can
        /// call the Triggers setter, which locks again, while it already holds the lock.
        /// </summary>
        private object m_LockObject = new object();

        /// <summary>
        /// A read returns the staged value if there is one, else the committed value, else null. A
        /// write during initialization overwrites the committed value. Otherwise the write is
        /// staged, unless the name has no staged edit and already holds that same committed value.
        /// Example: with committed Name "A", setting "B" stages "B", IsDirty becomes true, and
        /// reads return "B" until Commit or Revert.
        /// </summary>
        public object this[string name]
        {
            get
            {
                lock (m_LockObject)
                {
                    if (m_DirtyProperties.ContainsKey(name))
                    {
                        return m_DirtyProperties[name];
                    }

                    if (m_Properties.ContainsKey(name))
                    {
                        return m_Properties[name];
                    }
                }

                return null;
            }
            set
            {
                lock (m_LockObject)
                {
                    if (IsInitializing)
                    {
                        m_Properties[name] = value;
                    }
                    else
                    {
                        if (m_DirtyProperties.ContainsKey(name))
                        {
                            if (m_DirtyProperties[name] != value)
                            {
                                // found a different value from the last one set
                                m_DirtyProperties[name] = value;
                            }
                        }
                        else if (m_Properties.ContainsKey(name))
                        {                           
                            // found a different value from the current committed value
                            if (m_Properties[name] != value)
                            {                                
                                m_DirtyProperties[name] = value;
                            }
                        }
                        else
                        {
                            // no record before, just throw it into the map
                            m_DirtyProperties[name] = value;
                        }
                    }
                }

                // Raised outside the lock on every write, including one that staged nothing.
                NotifyPropertyChanged(name);
            }
        }

        public string TriggerCategory
        {
            get
            {
                if (m_Triggers.Count > 0)
                {
                    // Uses the first trigger the dictionary enumerates to look up the category in
                    // the constant table.
                    return IonAPIConstants.POSSIBLE_NOTIFICATION_TRIGGERS_CATEGORIES[m_Triggers.Values.First().TriggerSource];
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        
        /// <summary>
        /// A real source removes the "NotDefined" placeholder, while adding "NotDefined" itself
        /// leaves existing triggers in place. A source already present only has its filter
        /// replaced.
        /// </summary>
        public void AddOrUpdateNotificationTrigger(string triggerSource, string triggerFilterSource)
        {
            if (triggerSource != "NotDefined")
            {
                m_Triggers.Remove("NotDefined");
            }

            if (!m_Triggers.ContainsKey(triggerSource))
            {
                m_Triggers[triggerSource] = new NotificationTrigger()
                {
                    TriggerFilterSource = triggerFilterSource,
                    TriggerSource = triggerSource
                };
            }
            else
            {
                m_Triggers[triggerSource].TriggerFilterSource = triggerFilterSource;
            }

            // Goes through the Triggers setter so the string value is stored and m_Triggers is
            // rebuilt from it. Example: A with filter x plus B without a filter gives "A;x,B".
            Triggers = BuildTriggerString();            
        }

        public void RemoveNotificationTrigger(string triggerSource)
        {
            if (m_Triggers.ContainsKey(triggerSource))
            {
                m_Triggers.Remove(triggerSource);
                // Removing an unknown source changes nothing and raises no event.
                Triggers = BuildTriggerString();
            }        
        }
        
        /// <summary>
        /// Yields the live trigger objects. Changing the triggers during the enumeration makes the
        /// dictionary enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerable<NotificationTrigger> NotificationTriggers
        {
            get
            {
                foreach (var item in m_Triggers.Values)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// While true, indexer writes bypass staging so the values count as committed, and
        /// TransactionalPropertyChanged is suppressed. PropertyChanged is still raised.
        /// </summary>
        public bool IsInitializing
        {
            get { return m_IsInitializing; }
            set { m_IsInitializing = value; }
        }
        
        #region Public Properties
        /// <summary>
        /// Unlike the other properties, Component raises no transactional event. Commit uses it as
        /// the prefix of each configuration key.
        /// </summary>
        public string Component
        {
            get { return (string)this["Component"]; }
            set { this["Component"] = value; }
        }

        public string Name
        {
            get { return (string)this["Name"]; }
            set 
            {
                this["Name"] = value;
                TransactionalNotifyPropertyChanged("Name");
            }
        }

        public string Triggers
        {
            get { return (string)this["Triggers"]; }
            set
            {
                this["Triggers"] = value;
                
                // The string is split on commas into triggers, and each trigger is split on a
                // semicolon into a source and an optional filter. Example: "A;x,B" gives A with
                // filter x and B with an empty filter. A null value makes Split throw
                // NullReferenceException, and a source repeated in the string makes Dictionary.Add
                // throw.
                string[] trigers = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // The dictionary is rebuilt from scratch, so it holds exactly the triggers in the
                // new string.
                m_Triggers.Clear();

                foreach (var triger in trigers)
                {
                    string[] arr = triger.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    NotificationTrigger ntrigger = new NotificationTrigger()
                    {
                        TriggerSource = arr[0],
                        TriggerFilterSource = arr.Length > 1 ? arr[1] : string.Empty
                    };

                    m_Triggers.Add(ntrigger.TriggerSource, ntrigger);
                }

                TransactionalNotifyPropertyChanged("Triggers");
            }
        }

        public string StartTime
        {
            get { return (string)this["StartTime"]; }
            set 
            {
                this["StartTime"] = value;
                TransactionalNotifyPropertyChanged("StartTime");
            }
        }

        public string EndTime
        {
            get { return (string)this["EndTime"]; }
            set 
            {
                this["EndTime"] = value;
                TransactionalNotifyPropertyChanged("EndTime");
            }
        }

        public string SmtpTo
        {
            get { return (string)this["SmtpTo"]; }
            set 
            {
                this["SmtpTo"] = value;
                TransactionalNotifyPropertyChanged("SmtpTo");
            }
        }

        public string Subject
        {
            get { return (string)this["Subject"]; }
            set
            {
                this["Subject"] = value;
                TransactionalNotifyPropertyChanged("Subject");
            }
        }

        public string Comments
        {
            get { return (string)this["Comments"]; }
            set
            {
                this["Comments"] = value;
                TransactionalNotifyPropertyChanged("Comments");
            }
        }
        
        public bool Thumbnail
        {
            get 
            {
                // When no value exists yet, false is written through the indexer. Outside
                // initialization that write is staged, so merely reading Thumbnail can make
                // IsDirty true and raise PropertyChanged.
                if (this["Thumbnail"] == null)
                {
                    this["Thumbnail"] = false;
                }

                return (bool)this["Thumbnail"]; 
            }
            set 
            {
                this["Thumbnail"] = value;
                TransactionalNotifyPropertyChanged("Thumbnail");
            }
        }
        #endregion

        public bool IsDirty
        {
            get
            {
                lock (m_LockObject)
                {
                    if (m_DirtyProperties.Count > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Each staged value becomes committed and is pushed under Component plus the lower-cased
        /// name. Example: Component "n1" with SmtpTo gives "n1.smtpto". Convert.ToString turns null
        /// into an empty string and a bool into "True" or "False".
        /// </summary>
        public void Commit()
        {
            lock (m_LockObject)
            {
                foreach (var item in m_DirtyProperties)
                {
                    m_Properties[item.Key] = item.Value;

                    IonAPIConfiguration.UpdateComponentValue(Component + "." + item.Key.ToLower(), Convert.ToString(item.Value));
                }

                // Keys are copied before clearing so change events can be raised afterwards, when
                // reads already return the committed values.
                var keys = m_DirtyProperties.Keys.ToArray();

                m_DirtyProperties.Clear();

                foreach (var key in keys)
                {
                    NotifyPropertyChanged(key);
                }
            }
        }

        /// <summary>
        /// Drops every staged value and notifies each affected name, so bindings reread the
        /// committed values.
        /// </summary>
        public void Revert()
        {
            lock (m_LockObject)
            {
                var keys = m_DirtyProperties.Keys.ToArray();

                m_DirtyProperties.Clear();

                foreach (var key in keys)
                {
                    if (key == "Triggers")
                    {
                        // Rebuilds m_Triggers from the committed string. Because the value passed
                        // is that same committed object, the setter stages nothing, though it
                        // still raises its change events.
                        Triggers = m_Properties["Triggers"] as string;
                    }

                    NotifyPropertyChanged(key);
                }
            }
        }
        
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Static, so one subscription receives edits from every Notification instance.
        /// </summary>
        public static event PropertyChangedEventHandler TransactionalPropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }            
        }

        private void TransactionalNotifyPropertyChanged(string propertyName)
        {
            if (!m_IsInitializing && TransactionalPropertyChanged != null)
            {
                TransactionalPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Joins the triggers as "source;filter", or just "source" when the filter is empty, each
        /// followed by a comma. The last comma is then trimmed, and an empty trigger set gives an
        /// empty string.
        /// </summary>
        private string BuildTriggerString()
        {
            var sb = new StringBuilder();
            foreach (var trig in m_Triggers.Values)
            {
                sb.AppendFormat("{0}{1}{2},", trig.TriggerSource, String.IsNullOrEmpty(trig.TriggerFilterSource) ? string.Empty : ";", String.IsNullOrEmpty(trig.TriggerFilterSource) ? string.Empty : trig.TriggerFilterSource);
            }

            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }

            return sb.ToString();
        }

        #endregion

    }

    /// <summary>
    /// A bindable list of notifications that raises collection-change events and adds no members of
    /// its own.
    /// </summary>
    public class NotificationList : ObservableCollection<Notification>
    {
    }

}
