/*
 * Checks that clients produced by HttpClientBuilder look a service name up in a RegistryServer and
 * then post to the DialogServiceServer announced there. Two builder shapes are exercised. The
 * generic builder takes the service name before Build, and the non-generic one takes the request
 * and response types and the name in Build. A name nobody announced must fail with
 * NoServersAvailable.
 */
using System;
using System.Threading.Tasks;
using Evolution.Platform.Recipes;
using JalveTix.Types.Activities.Dialog;
using JalveTix.Types.Activities.Dialog.Command;
using Stubs.Servers;
using ZALTEVAN.Core;
using Xunit;

namespace Evolution.Tests.Remote
{
    public class HttpClientBuilderTests
    {
        [Fact]
        public async Task Built_clients_find_the_service_in_the_registry_and_call_it()
        {
            var log = new RemoteLogger();
            using (var registry = (RegistryServer)new RegistryServer(Remote.FreePort()).Start())
            using (var dialogs = (DialogServiceServer)new DialogServiceServer(Remote.FreePort()).Start())
            {
                // Each dialog route is announced under its name, so the names used in the builders
                // resolve through this registry.
                RegistryAnnouncer.Announce(registry.Port, dialogs, DialogServiceServer.Routes);

                var add = HttpClientBuilder<GetOrAddDialogRequest, GetOrAddDialogResponse>
                            .ConfigureWith()
                            .UseLogger(log)
                            .UseSimpleRegistryProvider(registry.Port)
                            .UseServerSetForServiceName("v1/Dialogs/GetOrAddDialog", TimeSpan.FromSeconds(10))
                            .Build("");
                var added = await add.Apply(new GetOrAddDialogRequest { DialogToAdd = new DialogToAddDTO { User = "ana", ProviderId = "web", CreatedOn = DateTime.UtcNow } });
                Assert.True(added.DialogAdded);

                var get = HttpClientBuilder.ConfigureWith()
                            .UseLogger(log)
                            .UseSimpleRegistryProvider(registry.Port, TimeSpan.FromSeconds(10))
                            .Build<GetDialogRequest, GetDialogResponse>("v1/Dialogs/GetDialog", TimeSpan.FromSeconds(10));
                // The id comes from the add response, so this passes only if both built clients
                // reached the same dialog server.
                var found = await get.Apply(new GetDialogRequest { DialogId = added.Dialog.DialogId });
                Assert.Equal("ana", found.Dialog.User);

                // A name nobody announced: the registry answers an empty list.
                var nobody = HttpClientBuilder.ConfigureWith()
                            .UseLogger(log)
                            .UseSimpleRegistryProvider(registry.Port, TimeSpan.FromSeconds(10))
                            .Build<GetDialogRequest, GetDialogResponse>("v1/Dialogs/Nobody", TimeSpan.FromSeconds(10));
                // The failure shows up when Apply is awaited, after Build has already returned a
                // client.
                await Assert.ThrowsAsync<NoServersAvailable>(() => nobody.Apply(new GetDialogRequest { DialogId = "x" }));
            }
        }
    }
}
