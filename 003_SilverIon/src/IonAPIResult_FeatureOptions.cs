/*
 * Turns "feature" elements into FeatureOption objects, drops each dependency that names a
 * mandatory feature, and publishes the features sorted by Explanation in an observable collection.
 * FeatureOption raises PropertyChanged from each setter and normalizes two license values. When
 * its dependency list is empty it reports a single "no.dependencies" placeholder.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SilverIon
{
    public class IonAPIResult_FeatureOptions : IonAPIResult
    {
        /// <summary>
        /// Gives FeatureOptions a non-null, empty value before any parse.
        /// </summary>
        public IonAPIResult_FeatureOptions()
        {
            FeatureOptions = new ObservableCollection<FeatureOption>();
        }

        public ObservableCollection<FeatureOption> FeatureOptions
        {
            get;
            private set;
        }

        /// <summary>
        /// Maps a feature id to its display text. An unknown id is returned with a "__" prefix, for
        /// example "abc" gives "__abc", so it stays visible and is easy to tell apart.
        /// </summary>
        string ConvertFromDict(Dictionary<String, String> conversion, String toConvert)
        {
            String result = toConvert;
            String item;
            if (conversion.TryGetValue(toConvert, out item))
            {
                result = item;
            }
            else
            {
                result = "__" + toConvert;
            }
            return result;
        }

        public override ION_API_RESULT_STATUS ParseXML(System.Xml.Linq.XDocument xmlResult)
        {
            XmlPayload = xmlResult;
            base.ParseXML(xmlResult);
            FeatureOptions = new ObservableCollection<FeatureOption>();
            try
            {
                // Every feature needs the id, mandatory, license, enabled and dependencies
                // attributes; a missing one throws NullReferenceException. Convert.ToBoolean
                // accepts only "true" or "false" in any case. RebootRequired gets the same
                // YESNO["true"] value for every feature, whatever the XML says. Dependencies are
                // split on commas with empty entries dropped, so "a,,b" gives ["a","b"] and ""
                // gives an empty list.
                var features = from param in xmlResult.Descendants("feature")
                               select new FeatureOption
                                {
                                   Type = param.Attribute("id").Value,
                                   Mandatory = Convert.ToBoolean(param.Attribute("mandatory").Value),
                                   License = param.Attribute("license").Value,
                                   Enabled = Convert.ToBoolean(param.Attribute("enabled").Value),
                                   Explanation = ConvertFromDict(IonAPIConstants.FEATURE_ID_CONVERTION, param.Attribute("id").Value),
                                   RebootRequired = IonAPIConstants.YESNO["true"],
                                   Dependencies = new List<String>(param.Attribute("dependencies").Value.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries))
                                };

                //look for dependencies which are mandatory modules, in this case we don't need those dependencies
                //and they can simply be removed - because they are mandatory.
                Dictionary<String, FeatureOption> featuresDictionary = new Dictionary<string, FeatureOption>();
                // The query is materialized once so the dictionary and the output hold the same
                // instances. Enumerating the deferred query again would create new objects, and
                // the removals below would be lost. Any parse error throws here, before anything
                // is added, so FeatureOptions stays empty.
                var unfilteredFeatures = new List<FeatureOption>(features);
                foreach (var feature in unfilteredFeatures)
                {
                    // A duplicate id makes Add throw ArgumentException. The catch logs it, and no
                    // features are published.
                    featuresDictionary.Add(feature.Type, feature);
                }
                foreach (var feature in unfilteredFeatures)
                {
                    // The loop runs backwards so that RemoveAt does not shift entries not yet
                    // visited. Example: for dependencies "core,net" where only core is mandatory,
                    // the result is ["net"]. If both are mandatory the backing list becomes empty,
                    // HasDependencies turns false, and Dependencies reads as ["no.dependencies"].
                    for (int i = feature.Dependencies.Count - 1; i >= 0; i--)
                    {
                        // Skips the placeholder entry, which exists only in a temporary list when
                        // the real list is empty.
                        if (String.Compare("no.dependencies", feature.Dependencies[i]) != 0)//no mention of no dependencies
                        {
                            var dependencyType = feature.Dependencies[i];
                            // A dependency whose id is not among the parsed features is kept.
                            if (featuresDictionary.ContainsKey(dependencyType))
                            {
                                if (featuresDictionary[dependencyType].Mandatory)
                                {
                                    feature.Dependencies.RemoveAt(i);
                                }
                            }
                        }
                    }
                }
                foreach (var feature in unfilteredFeatures)
                {
                    FeatureOptions.Add(feature);
                }
                // Replaces the instance with a sorted copy. A reference taken earlier still points
                // to the unsorted collection, and the private setter raises no notification.
                FeatureOptions = new ObservableCollection<FeatureOption>(FeatureOptions.OrderBy(x => x.Explanation));
            }
            catch(Exception ex)
            {
                // The exception text goes to App.Log. The status from the base parse is still
                // returned.
                App.Log(ex.ToString());
            }
            return ResultStatus;
        }
    }

    public class FeatureOption : INotifyPropertyChanged
    {
        /// <summary>
        /// Enabled starts true, while the other fields keep their defaults until the parser sets
        /// them.
        /// </summary>
        private bool m_Enabled = true;
        private Boolean m_Mandatory;
        private String m_License;
        private String m_Explanation;
        private String m_Type;
        private String m_RebootRequired;
        private List<String> m_Dependencies;

        public Boolean Enabled
        {
            get
            {
                return m_Enabled;
            }

            set
            {
                m_Enabled = value;
                NotifyPropertyChanged("Enabled");
            }
        }

        public Boolean Mandatory
        {
            get
            {
                return m_Mandatory;
            }

            set
            {
                m_Mandatory = value;
                NotifyPropertyChanged("Mandatory");
            }
        }

        public String License
        {
            get
            {
                return m_License;
            }

            set
            {
                // The comparison is case-sensitive: "none" becomes "NONE", "invalid" becomes
                // "Invalid", and anything else, such as "None", is stored unchanged.
                if (String.Compare(value, "none") == 0)
                {
                    m_License = "NONE";
                }
                else if (String.Compare(value, "invalid") == 0)
                {
                    m_License = "Invalid";
                }
                else
                {
                    m_License = value;
                }
                NotifyPropertyChanged("License");
            }
        }

        public String Explanation
        {
            get
            {
                return m_Explanation;
            }

            set
            {
                m_Explanation = value;
                NotifyPropertyChanged("Explanation");
            }
        }

        public String Type
        {
            get
            {
                return m_Type;
            }

            set
            {
                m_Type = value;
                NotifyPropertyChanged("Type");
            }
        }

        public String RebootRequired
        {
            get
            {
                return m_RebootRequired;
            }

            set
            {
                m_RebootRequired = value;
                NotifyPropertyChanged("RebootRequired");
            }
        }

        /// <summary>
        /// Reads the backing list directly, so Dependencies must have been set first or this
        /// throws.
        /// </summary>
        public Boolean HasDependencies
        {
            get
            {
                if (m_Dependencies.Count == 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// When the list is non-empty the live backing list is returned, so callers' edits change
        /// it without a PropertyChanged event. When it is empty, a new one-element placeholder list
        /// is returned on each call, and edits to it are lost.
        /// </summary>
        public List<String> Dependencies
        {
            get
            {
                if (m_Dependencies.Count > 0)
                {
                    return m_Dependencies;
                }
                else
                {
                    return new List<String> { "no.dependencies" };
                }
            }

            set
            {
                m_Dependencies = value;
                NotifyPropertyChanged("Dependencies");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
