using System;
using System.Xml.XPath;

namespace evrilix.ListLabel19.DataProviders {
    /// <summary>
    /// Provides data for the PrePareXPathNavigator event which can be used to replace XPathNavigator values to adjust to older data
    /// that has a default "XML format".
    /// </summary>

    public sealed class PreParseXPathNavigatorEventArgs : EventArgs {
        /// <summary>
        /// Private, so every instance starts from a navigator.
        /// </summary>
        PreParseXPathNavigatorEventArgs() {}
        
        public PreParseXPathNavigatorEventArgs(XPathNavigator navigator) {
            // Starts with no replacement and default processing enabled, so an untouched event
            // changes nothing.
            this.ParsedType = null;
            this.ParsedContent = null;
            this.SkipDefaultProcessing = false;
            this.Navigator = navigator;
        }

        /// <summary>
        /// Get the current XPathNavigator that is being pre-parsed.
        /// </summary>
        public XPathNavigator Navigator { get; internal set; }
        
        /// <summary>
        /// Sets the pre-parsed .NET base type for ParsedContent. If ParsedContent is set,
        /// this type must match!
        /// </summary>
        public Type ParsedType { get; set; }
        
        /// <summary>
        /// Get/Sets a properly XmlReference parsed XPathNavigator to replace the current one.
        /// If set, an internal object reference will not be stored, but this object will be inserted and returned.
        /// If SkipDefaultProcessing is NOT set, custom replacement XPathNavigator content will be parsed 
        /// (e.g. if it contains xmlref: references).
        /// ParsedContent must be set with ParsedType in order to use this without SkipDefaultProcessing.
        /// </summary>
        public object ParsedContent { get; set; }

        /// <summary>
        /// Default behavior (false) means no changes are being made and the caller will use the base
        /// .NET type conversion method to return a valid type. Set to True to cause the parser to 
        /// insert an object from ParsedContent into the parser and cache it.
        /// </summary>
        /// <example>
        /// <code lang="C#">
        /// private void listManager_PrePareXPathNavigator(object sender, PreParseXPathNavigatorEventArgs e)
        /// {
        /// 	if (e.Navigator.IsNode &amp;&amp; 
		///		    String.Compare(e.Navigator.LocalName,"text") == 0 &amp;&amp;
        ///		    !e.Navigator.MoveToFirstAttribute()) {
        ///		    e.ParsedContent = e.Navigator.Clone();
        ///		    e.ParsedType = typeof(XPathNavigator);
        ///			e.SkipDefaultProcessing = true;
        ///		}
        ///	}
        /// </code>
        /// </example>
        public bool SkipDefaultProcessing { get; set; }
    }
}
