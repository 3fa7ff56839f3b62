using System.Runtime.Serialization;

/// <summary>The information cut-in dialogs waiting to be shown, kept with the user control data.</summary>
[DataContract]
public class InformationCutinQueueDataQueue
{
}
