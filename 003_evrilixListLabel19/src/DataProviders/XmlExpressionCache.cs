/*
 * Compiles XPath strings once and reuses them, keyed by the exact string. Compilation uses a
 * navigator over an empty XmlDocument, and every compiled expression gets the constructor's
 * namespace resolver. A string that fails to compile throws and is not cached.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml;

namespace evrilix.ListLabel19.DataProviders {
    internal class XmlExpressionCache {
        
        private Dictionary<String, XPathExpression> _expressionCache;
        private XPathNavigator _compiler;
        private IXmlNamespaceResolver _resolver;

        public XmlExpressionCache(IXmlNamespaceResolver resolver) {
            _expressionCache = new Dictionary<String, XPathExpression>();
            XmlDocument xmlDoc = new XmlDocument();
            _compiler = xmlDoc.CreateNavigator();
            _resolver = resolver;
        }

        public XPathExpression GetExpression(String xpath) {
            XPathExpression expression;
            if (!_expressionCache.TryGetValue(xpath, out expression)) {
                expression = _compiler.Compile(xpath);
                expression.SetContext(_resolver);
                _expressionCache.Add(xpath, expression);
            }
            return expression;
        }
    }
}
