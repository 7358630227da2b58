using System;
using System.Collections.Generic;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Feature switches keyed by string. Simple keys hold a true or false state, and OR keys
    /// combine several simple keys.
    /// </summary>
    public interface IAppFeatureConfig
    {
        #region Instance Methods

        /// <summary>
        /// Tells whether the key string is known to this configuration.
        /// </summary>
        bool Contains(string keyString);

        #endregion

        #region Instance Properties

        List<string> SupportedKeyStrings { get; }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Registers a simple key with its starting state and returns the opaque code used in later
        /// lookups.
        /// </summary>
        IAppFeatureConfigKeyCode AddKey(string keyString, bool initialState);
        /// <summary>
        /// Registers a key built from the listed simple keys, as its name says, an OR of them.
        /// </summary>
        IAppFeatureConfigKeyCode AddOrKey(string keyString, string[] simpleKeys);
        void SetKeyState(string keyString, bool newState);
        #endregion

        #region Instance Methods

        /// <summary>
        /// Checks by tag string, whereas the overload below checks by a key code obtained earlier.
        /// </summary>
        bool IsApplicable(string configTag);

        #endregion

        #region Instance Methods

        bool IsApplicable(IAppFeatureConfigKeyCode keyCode);

        #endregion

        #region Instance Methods

        string KeyString(IAppFeatureConfigKeyCode keyCode);

        #endregion

        #region Instance Methods

        IAppFeatureConfigKeyCode KeyCode(string keyString);

        #endregion

        #region Instance Properties

        /// <summary>
        /// Lets a caller notice that the configuration has changed since it last read it.
        /// </summary>
        DateTime LastModificationTime { get; }

        #endregion
    }



    // opaque types visible only in the library based side of things,
    // they are passed around as parameters and not computed on
    // on the client (UI) side.  they have to be defined here so
    // the methods on the interface can mention them.
    public interface IAppFeatureConfigKeyCode
    {
        #region Instance Methods

        /// <summary>
        /// Key codes are compared with this method, not by reference.
        /// </summary>
        bool Equals(IAppFeatureConfigKeyCode other);

        #endregion
    }



}
