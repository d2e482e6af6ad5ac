/*
 * Two enumerations: notification kinds and the actions a notification offers.
 */
using System;

namespace MeldeNo.Models
{
    public enum ENotificationType
    {
        Goal,
        Progress
    }

    public enum ENotificationActionType
    {
        Achieved,
        Update,
        View
    }
}
