/*
 * Event data that carries an XPath node and a default NodeType that a handler can overwrite; Node
 * can be set only inside the assembly.
 */
using System;
using System.Xml.XPath;

namespace evrilix.ListLabel19.DataProviders {

    public sealed class GetNodeTypeEventArgs : EventArgs {
        GetNodeTypeEventArgs() {}
        
        public GetNodeTypeEventArgs(XPathNavigator node, NodeType defaultNodeType) {
            this.NodeType = defaultNodeType;
            this.Node = node;
        }

        public NodeType NodeType { get; set; }
        public XPathNavigator Node { get; internal set; }
    }
}
