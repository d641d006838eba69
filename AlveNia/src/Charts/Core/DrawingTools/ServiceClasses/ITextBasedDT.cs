/*
 * ITextBasedDT exposes a read-only TextLabelInfo through LabelInfo.
 */
namespace AlveNia.Charts.Core.DrawingTools.ServiceClasses
{
    internal interface ITextBasedDT {
        TextLabelInfo LabelInfo { get; }
    }
}
