/*
 * Tests ActionBase.Execute and ActionLibrary with EchoAction, which returns its transformed
 * properties unchanged. The result therefore shows exactly what Execute did to the inputs before
 * and after the run.
 */
using System.ComponentModel.Design;
using Belrenix.Common.Actions;
using Belrenix.Common.Properties;
using Xunit;

namespace Belrenix.Tests.Common;

public class ActionTests
{
    private class EchoAction(IServiceProvider serviceProvider) : ActionBase(serviceProvider)
    {
        protected override Task<PropertyBag> InternalRunAction(PropertyBag transformedProperties) =>
            Task.FromResult(transformedProperties);
    }

    private class TestActionLibrary : ActionLibrary
    {
        /// <summary>
        /// The empty ServiceContainer is the service provider. Actions are then found by class
        /// name, as GetAction("EchoAction") shows.
        /// </summary>
        public TestActionLibrary(List<Type> actionTypes) : base(new ServiceContainer()) => AddActions(actionTypes);
    }

    [Fact]
    public async Task ExecuteResolvesPropertiesAgainstContextAndStoresTheResult()
    {
        var action = new TestActionLibrary([typeof(EchoAction)]).GetAction("EchoAction")!;
        var context = new PropertyBag { ["user.name"] = "Ann" };
        var properties = new PropertyBag
        {
            ["greeting"] = "hi {user.name}", ["count"] = 3, ["flag"] = true,
            ["sub.text"] = "{user.name}!", ["big"] = 5L, ["list"] = new List<object> { 1 }
        };

        // Placeholders such as {user.name} are filled from the context. Each output key is stored
        // back into the same context as context.echo.<key>, with its value as text: 3 becomes "3"
        // and true becomes "True". The long 5L is not stored.
        var result = await action.Execute("echo", context, properties);

        Assert.Same(context, result);
        Assert.Equal("hi Ann", result["context.echo.greeting"]);
        Assert.Equal("3", result["context.echo.count"]);
        Assert.Equal("True", result["context.echo.flag"]);
        Assert.Equal("Ann!", result["context.echo.sub.text"]);
        Assert.False(result.TryGetValue("context.echo.big", out _));
    }

    [Fact]
    public void LibraryRefusesNonActionsAndReturnsNullForUnknownNames()
    {
        // A type that is not an action throws at construction. An unknown name returns null.
        Assert.Throws<InvalidOperationException>(() => new TestActionLibrary([typeof(string)]));
        Assert.Null(new TestActionLibrary([typeof(EchoAction)]).GetAction("other"));
    }
}
