/*
 * Enums for hub connection state, the kinds of internal message-queue items, and which parts of a
 * line changed. LineChangeFlags values combine bitwise, so Points | Odds (3) marks both.
 */
using System;

namespace MELNOVIK.ViewModels.Live
{
 public enum HubConnState
 {
  Disconnected,
  Connecting,
  Connected,
  Slow,
  Reconnecting
 }

 internal enum MessageQueueItemType
 {
  PropUpdated,
  PropSelectionUpdated,
  SwitchMostBalanced
 }

 [Flags]
 public enum LineChangeFlags
 {
  None = 0,
  Points = 0b000000001,
  Odds = 0b000000010
 }

}
