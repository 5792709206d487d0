using System;

namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// A gauge object. The gauge type is applied to its definition after the object has been created.
    /// </summary>
    public class ObjectGauge : ObjectBase
    {
        internal ObjectGauge(DomItem item) : base("Gauge", item)
        {
        }

        public ObjectGauge(LlDomGaugeType gaugeType, CollectionObjectBases objectCollection) : this(gaugeType, objectCollection, objectCollection.Count) { }

        public ObjectGauge(LlDomGaugeType gaugeType, CollectionObjectBases objectCollection, int index) : base("Gauge", objectCollection, index)
        {
            Helper.AdjustGaugeDefinitionSettings(gaugeType, this.Definition);
        }

        public PropertyGaugeDefinition Definition { get { return new PropertyGaugeDefinition(GetObject("Definition")); } }
    }

    /// <summary>
    /// A data graphic object.
    /// </summary>
    public class ObjectDataGraphic : ObjectBase
    {
        internal ObjectDataGraphic(DomItem item) : base("DataGraphic", item)
        {
        }

        public ObjectDataGraphic(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

        public ObjectDataGraphic(CollectionObjectBases objectCollection, int index) : base("DataGraphic", objectCollection, index)
        {
        }
    }

    /// <summary>
    /// A PDF object.
    /// </summary>
    public class ObjectPdf : ObjectBase
    {
        internal ObjectPdf(DomItem item) : base("PDF", item)
        {
        }

        public ObjectPdf(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

        public ObjectPdf(CollectionObjectBases objectCollection, int index) : base("PDF", objectCollection, index)
        {
        }
    }

    /// <summary>
    /// A row, column or combination of both of a chart's data mapping.
    /// </summary>
    public class ChartRow : DomItem
    {
        internal ChartRow(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    /// <summary>
    /// A collection variable.
    /// </summary>
    public class CollectionVariable : DomItem
    {
        internal CollectionVariable(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    /// <summary>
    /// A ruler guide.
    /// </summary>
    public class RulerGuide : DomItem
    {
        internal RulerGuide(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    /// <summary>
    /// A signal item.
    /// </summary>
    public class SignalItem : DomItem
    {
        internal SignalItem(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }
}
