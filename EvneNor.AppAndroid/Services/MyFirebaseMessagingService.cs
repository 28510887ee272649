/*
 * Receives Firebase Cloud Messaging callbacks and turns them into local synchronisation and user
 * notifications. A refreshed registration token is saved on the shared DataContext and pushed
 * through a sync when a user is signed in. Incoming data messages are ignored when there is no
 * authentication token. Otherwise a Sincronizar flag forces a sync, and an OrdemServicoGlobalId
 * key produces a notification that opens MainActivity.
 */
using System;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using EvneNor.AppAndroid.Activities;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using Firebase.Messaging;

namespace EvneNor.AppAndroid.Services;

[Service(Exported = true)]
[IntentFilter([ "com.google.firebase.MESSAGING_EVENT" ])]
class MyFirebaseMessagingService : FirebaseMessagingService
{
    public override void OnNewToken(string tokenFCM)
    {
        base.OnNewToken(tokenFCM);

        var dataContext = DataContext.Current;
        // Stored before the check below, so the value is kept even when no user is signed in.
        dataContext.TokenGCM = tokenFCM;

        if (dataContext.Token != null)
        {
            dataContext.Sincronizar();
        }
    }

    public override void OnMessageReceived(RemoteMessage remoteMessage)
    {
        base.OnMessageReceived(remoteMessage);

        var dataContext = DataContext.Current;

        // Messages that arrive while signed out are dropped entirely, including their
        // notification.
        if (dataContext.Token == null)
        {
            return;
        }

        // The flag is matched against bool.TrueString case-insensitively, so "true" and "True"
        // both trigger a sync, while any other value or a missing key does not.
        if (remoteMessage.Data.TryGetValue("Sincronizar", out var sincronizar) &&
            bool.TrueString.Equals(sincronizar, StringComparison.OrdinalIgnoreCase))
        {
            dataContext.Sincronizar(true);
        }

        if (remoteMessage.Data.TryGetValue("OrdemServicoGlobalId", out var ordemServicoId))
        {
            remoteMessage.Data.TryGetValue("NumeroOrdemServico", out var numeroOrdemServico);
            var novo = remoteMessage.Data.TryGetValue("Novo", out var novoValue) &&
                       bool.TrueString.Equals(novoValue, StringComparison.OrdinalIgnoreCase);
            var excluido = remoteMessage.Data.TryGetValue("Excluido", out var excluidoValue) &&
                           bool.TrueString.Equals(excluidoValue, StringComparison.OrdinalIgnoreCase);

            var notificationText = "";

            var intent = new Intent(this, typeof(MainActivity))
                .AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);

            // Novo wins over Excluido when both are set. A removed order gets no ordemServicoId
            // extra, so tapping its notification only opens MainActivity.
            if (novo)
            {
                intent.PutExtra("ordemServicoId", ordemServicoId);
                notificationText = "Ordem de serviço alocada " + numeroOrdemServico;
            }
            else if (excluido)
            {
                notificationText = "Ordem de serviço removida " + numeroOrdemServico;
            }
            else
            {
                intent.PutExtra("ordemServicoId", ordemServicoId);
                notificationText = "Ordem de serviço alterada " + numeroOrdemServico;
            }

            // Request code 0 with UpdateCurrent reuses one PendingIntent and replaces its extras
            // with those of the latest order.
            var pendingIntent = PendingIntent.GetActivity(
                ApplicationContext,
                0,
                intent,
                PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);

            var notificationBuilder =
                new NotificationCompat.Builder(this, NotificationChannelHelper.GetNotificationChannelId(this))
                    .SetContentTitle("EvneNor Biker")
                    .SetContentText("Atualização")
                    .SetSmallIcon(Resource.Drawable.notification_icon)
                    .SetContentText(notificationText)
                    .SetAutoCancel(true)
                    .SetContentIntent(pendingIntent);

            var notificationManager = (NotificationManager)GetSystemService(NotificationService)!;
            // With the fixed id 0, each new order notification replaces the previous one instead
            // of stacking.
            notificationManager.Notify(0, notificationBuilder.Build());
        }
    }
}
