/*
 * Holds a set of settings (a text value, a volume number and many on/off flags) as properties that
 * raise PropertyChanged only when a value actually changes, and stores them as XML. The Active,
 * SaySMS and SayRing setters keep each other in step, so setting one can raise notifications for
 * the others. Saving serializes the whole object with XmlSerializer. Loading deserializes a second
 * instance and copies its values through the public setters, so listeners on this instance hear
 * about every setting that differs.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;

namespace PDASpeaker
{
    /// <summary>
    /// Subscribers to PropertyChanged see every change made through a setter, including those
    /// applied by LoadFrom.
    /// </summary>
    public class Config : INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// The event uses explicit add/remove accessors over this private delegate so PropChanged
        /// can invoke it; PropChanged is public, so outside code can raise the event too.
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedEvent;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { PropertyChangedEvent += value; }
            remove { PropertyChangedEvent -= value; }
        }
        /// <summary>
        /// Does nothing when no handler is attached, so setters may call it unconditionally.
        /// </summary>
        public void PropChanged(string propertyName)
        {
            if (PropertyChangedEvent != null)
                PropertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region General tab properties
        /// <summary>
        /// Initial values set here are what a new object, or one whose file could not be loaded,
        /// reports.
        /// </summary>
        private string text = StringTable.LookupString(1819448479);
        private bool trayIcon;
        private bool showOnDblClick = true;
        private bool anyTime = true;
        private bool handsfree = true;
        private bool headset = true;
        private bool carKit = true;
        private bool chSysVol;
        /// <summary>
        /// No range is enforced on Volume; any int is accepted and stored as given.
        /// </summary>
        private int volume = 4;
        private bool active = true;
        private bool saySMS = true;
        private bool sayRing = true;
        #endregion

        #region Features tab properties
        private bool saySMSActive;
        private bool sayCaller = true;
        private bool sayConnection = true;
        private bool sayMissedCalls;
        private bool sayCallerInfinite;
        private bool sayCallerWait = true;
        private bool sayPhone = true;
        private bool sayBattery = true;
        #endregion

        #region Properties
        public string Text
        {
            get { return text; }
            set
            {
                // Every setter follows this pattern: compare with Equals, store, then notify, so
                // assigning the current value raises nothing. The notification name comes from
                // StringTable rather than a literal.
                if (!(text.Equals(value)))
                {
                    text = value;
                    PropChanged(StringTable.LookupString(1819447934));
                }
            }
        }
        public bool TrayIcon
        {
            get { return trayIcon; }
            set
            {
                if (!(trayIcon.Equals(value)))
                {
                    trayIcon = value;
                    PropChanged(StringTable.LookupString(1819447925));
                }
            }
        }
        public bool ShowOnDblClick
        {
            get { return showOnDblClick; }
            set
            {
                if (!(showOnDblClick.Equals(value)))
                {
                    showOnDblClick = value;
                    PropChanged(StringTable.LookupString(1819447908));
                }
            }
        }
        public bool AnyTime
        {
            get { return anyTime; }
            set
            {
                if (!(anyTime.Equals(value)))
                {
                    anyTime = value;
                    PropChanged(StringTable.LookupString(1819447881));
                }
            }
        }
        public bool Handsfree
        {
            get { return handsfree; }
            set
            {
                if (!(handsfree.Equals(value)))
                {
                    handsfree = value;
                    PropChanged(StringTable.LookupString(1819449121));
                }
            }
        }
        public bool Headset
        {
            get { return headset; }
            set
            {
                if (!(headset.Equals(value)))
                {
                    headset = value;   
                    PropChanged(StringTable.LookupString(1819447867));
                }
            }
        }
        public bool CarKit
        {
            get { return carKit; }
            set
            {
                if (!(carKit.Equals(value)))
                {
                    carKit = value;
                    PropChanged(StringTable.LookupString(1819447861));
                }
            }
        }
        public bool ChangeSystemVolume
        {
            get { return chSysVol; }
            set
            {
                if (!(chSysVol.Equals(value)))
                {
                    chSysVol = value;
                    PropChanged(StringTable.LookupString(1819447846));
                }
            }
        }
        public int Volume
        {
            get { return volume; }
            set
            {
                if (!(volume.Equals(value)))
                {
                    volume = value;
                    PropChanged(StringTable.LookupString(1819447825));
                }
            }
        }
        /// <summary>
        /// Active acts as a master switch over SaySMS and SayRing. Setting it writes both fields
        /// directly rather than through their setters, which avoids the setters recomputing Active
        /// in turn. Each changed field still gets its own notification.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set
            {
                if (!(active.Equals(value)))
                {
                    active = value;
                    PropChanged(StringTable.LookupString(1819447810));

                    // Example: with saySMS true and sayRing false, setting Active to false leaves
                    // saySMS false and notifies; sayRing already matches, so nothing is raised for
                    // it.
                    if (!(saySMS.Equals(value)))
                    {
                        saySMS = value;
                        PropChanged(StringTable.LookupString(1819448319));
                    }
                    if (!(sayRing.Equals(value)))
                    {
                        sayRing = value;
                        PropChanged(StringTable.LookupString(1819448296));
                    }
                }
            }
        }
	    /// <summary>
	    /// The reverse link to Active: after SaySMS changes, Active is recomputed from both flags.
	    /// </summary>
	    public bool SaySMS
		{
            get { return saySMS; }
            set
            {
                if (!(saySMS.Equals(value)))
                {
                    saySMS = value;
                    PropChanged(StringTable.LookupString(1819448319));

                    // Active is true when at least one flag is on. For example, with sayRing
                    // false, turning SaySMS off drops Active to false; turning it back on raises
                    // Active again.
                    bool newActive = saySMS || sayRing;
                    if (!(active.Equals(newActive)))
                    {
                        active = newActive;
                        PropChanged(StringTable.LookupString(1819447810));
                    }
                }
            }
        }
        public bool SayRing
		{
            get { return sayRing; }
            set
            {
                if (!(sayRing.Equals(value)))
                {                
                    sayRing = value;
                    PropChanged(StringTable.LookupString(1819448296));

                    bool newActive = saySMS || sayRing;
                    if (!(active.Equals(newActive)))
                    {
                        active = newActive;
                        PropChanged(StringTable.LookupString(1819447810));
                    }
                }
            }
        }
        /// <summary>
        /// These Features-tab properties pass literal property names to PropChanged instead of
        /// StringTable lookups.
        /// </summary>
        public bool SaySMSActive
        {
            get { return saySMSActive; }
            set
            {
                if (!(saySMSActive.Equals(value)))
                {
                    saySMSActive = value;
                    PropChanged("SaySMSActive");
                }
            }
        }
        public bool SayCaller
        {
            get { return sayCaller; }
            set
            {
                if (!(sayCaller.Equals(value)))
                {
                    sayCaller = value;
                    PropChanged("SayCaller");
                }
            }
        }
        public bool SayConnection
        {
            get { return sayConnection; }
            set
            {
                if (!(sayConnection.Equals(value)))
                {
                    sayConnection = value;
                    PropChanged("SayConnection");
                }
            }
        }
        public bool SayMissedCalls
        {
            get { return sayMissedCalls; }
            set
            {
                if (!(sayMissedCalls.Equals(value)))
                {
                    sayMissedCalls = value;
                    PropChanged("SayMissedCalls");
                }
            }
        }
        public bool SayCallerInfinite
        {
            get { return sayCallerInfinite; }
            set
            {
                if (!(sayCallerInfinite.Equals(value)))
                {
                    sayCallerInfinite = value;
                    PropChanged("SayCallerInfinite");
                }
            }
        }
        public bool SayCallerWait
        {
            get { return sayCallerWait; }
            set
            {
                if (!(sayCallerWait.Equals(value)))
                {
                    sayCallerWait = value;
                    PropChanged("SayCallerWait");
                }
            }
        }
        public bool SayPhone
        {
            get { return sayPhone; }
            set
            {
                if (!(sayPhone.Equals(value)))
                {
                    sayPhone = value;
                    PropChanged("SayPhone");
                }
            }
        }
        public bool SayBattery
        {
            get { return sayBattery; }
            set
            {
                if (!(sayBattery.Equals(value)))
                {
                    sayBattery = value;
                    PropChanged("SayBattery");
                }
            }
        }
        #endregion

        #region Load-Save
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the instance it fills
        /// during LoadFrom.
        /// </summary>
        public Config()
        {
        }

        /// <summary>
        /// Any exception from loading is discarded. A missing file or unreadable XML fails before
        /// any value is copied, so the object keeps its field defaults.
        /// </summary>
        public Config(string FileName)
            : this()
        {
            try
            {
                LoadFrom(FileName);
            }
            catch { }
        }

        /// <summary>
        /// Failures are reported to the user through a message box rather than thrown, so callers
        /// cannot tell whether the save succeeded.
        /// </summary>
        public void SaveTo(string FileName)
        {
            try
            {
                 // Only public read/write properties are written; the private fields and the event
                 // handler list are not part of the XML.
                 XmlSerializer s = new XmlSerializer(typeof(Config));
                 // StreamWriter creates the file or overwrites an existing one.
                 using (TextWriter w = new StreamWriter(FileName))
                 {
                     s.Serialize(w, this);
                 }
            }
            catch
            {
                MessageBox.Show(StringTable.LookupString(1819448282));
            }
        }

        /// <summary>
        /// Unlike the constructor, this overload lets exceptions from opening or parsing reach the
        /// caller. It returns this so calls can be chained.
        /// </summary>
        public Config LoadFrom(string FileName)
        {
            XmlSerializer s = new XmlSerializer(typeof(Config));
            // FileShare.ReadWrite lets the file be opened even while other handles hold it open
            // for reading or writing.
            using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Deserializing builds a separate instance, whose own setters run as elements are
                // read; this instance is not touched until the copy below.
                Config c1 = (Config)s.Deserialize(fs);

                LoadFrom(c1);
            }

            return this;
        }

        /// <summary>
        /// Copies values from c2 into this instance and returns this. Because the copy goes through
        /// setters, linked properties such as Active, SaySMS and SayRing can also change as a side
        /// effect of the order in which they are set.
        /// </summary>
        public Config LoadFrom(Config c2)
        {
            // Reflection picks up every public property, so a new read/write property is loaded
            // without changing this method.
            foreach (PropertyInfo pi in typeof(Config).GetProperties())
            {
                // Properties lacking a getter or setter are skipped, since they could not be both
                // compared and assigned.
                if (pi.CanRead && pi.CanWrite)
                {
                    object o1 = pi.GetValue(this, null);
                    object o2 = pi.GetValue(c2, null);
                    // Only differing values are assigned, so notifications are raised only for
                    // settings the loaded data actually changes.
                    if (!(o1.Equals(o2)))
                        pi.SetValue(this, o2, null);
                }
            }

            return this;
        }
        #endregion
    }
} 
