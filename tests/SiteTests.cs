/*
 * Tests of both sites through their own classes, joined as the sites join them, with a small fake
 * HTTP context that holds a session and a request path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using MvcApplication1.App_Start;
using MvcApplication1.Controllers;
using MvcApplication1.Models;
using Xunit;

public class SiteTests
{
    /// <summary>
    /// Indexer backed by a dictionary, so the controller can read and write session keys without a
    /// real ASP.NET session.
    /// </summary>
    class FakeSession : HttpSessionStateBase
    {
        readonly Dictionary<string, object> items = new Dictionary<string, object>();
        public override object this[string name]
        {
            // TryGetValue leaves value null for a missing key, so a new session reads as empty
            // instead of throwing.
            get { object value; items.TryGetValue(name, out value); return value; }
            set { items[name] = value; }
        }
    }

    /// <summary>
    /// Routing matches on AppRelativeCurrentExecutionFilePath plus PathInfo; PathInfo is empty, so
    /// the given path alone decides the route.
    /// </summary>
    class FakeRequest : HttpRequestBase
    {
        readonly string path;
        public FakeRequest(string path) { this.path = path; }
        public override string AppRelativeCurrentExecutionFilePath { get { return path; } }
        public override string PathInfo { get { return ""; } }
    }

    /// <summary>
    /// Each context owns its own session, so every new context starts with no session state.
    /// </summary>
    class FakeContext : HttpContextBase
    {
        readonly HttpSessionStateBase session = new FakeSession();
        readonly HttpRequestBase request;
        public FakeContext(string path) { request = new FakeRequest(path); }
        public override HttpSessionStateBase Session { get { return session; } }
        public override HttpRequestBase Request { get { return request; } }
    }

    static PersonController Controller()
    {
        var controller = new PersonController();
        // Session is reached through this context, so each controller built here has its own empty
        // session; the test at 142 relies on that to act as an expired session.
        controller.ControllerContext = new ControllerContext(new FakeContext("~/"), new RouteData(), controller);
        return controller;
    }

    /// <summary>
    /// The casts throw, failing the test, unless the action returned a view whose model is a
    /// PersonViewModel.
    /// </summary>
    static List<Person> Shown(ActionResult result)
    {
        return ((PersonViewModel)((ViewResult)result).Model).AllPersons;
    }

    /// <summary>
    /// A fresh route table is filled by the given registration method and then matched against the
    /// path; GetRouteData returns null when nothing matches.
    /// </summary>
    static RouteData Route(Action<RouteCollection> register, string path)
    {
        var routes = new RouteCollection();
        register(routes);
        return routes.GetRouteData(new FakeContext(path));
    }

    [Fact]
    public void Site1StartRoutesTheBareAddressToThePeopleList()
    {
        var route = Route(MvcApplication1.MvcApplication.RegisterRoutes, "~/");
        Assert.Equal("Person", route.Values["controller"]);
        Assert.Equal("Index", route.Values["action"]);
    }

    [Fact]
    public void FirstVisitSeedsTheSamplePeopleAndCodeSix()
    {
        var controller = Controller();
        Assert.Equal(5, Shown(controller.Index()).Count);
        Assert.Equal(6, controller.Session["PersonNextCode"]);
    }

    [Fact]
    public void PostNumbersNewEntriesFromTheCounterAndKeepsTheList()
    {
        var controller = Controller();
        controller.Index();
        // Employed and Customer start with a null Code, so they should take 6 and 7 from the
        // counter; the Person with Code 1 keeps it, leaving the counter at 8.
        var posted = new List<Person> { new Employed(), new Person { Code = 1 }, new Customer() };
        Assert.Equal(new int?[] { 6, 1, 7 }, Shown(controller.Index(new PersonViewModel { AllPersons = posted })).Select(p => p.Code));
        Assert.Equal(8, controller.Session["PersonNextCode"]);
        // Same checks identity, so the session must keep the posted list itself, not a copy.
        Assert.Same(posted, Shown(controller.Index()));
        Assert.Equal(8, Shown(controller.Index(new PersonViewModel { AllPersons = new List<Person> { new Customer() } }))[0].Code);
        var expired = Controller();
        // The fresh session holds no counter; the test expects numbering to continue after the
        // posted Code 7, so the Customer gets 8 and the counter becomes 9.
        Assert.Equal(8, Shown(expired.Index(new PersonViewModel { AllPersons = new List<Person> { new Person { Code = 7 }, new Customer() } }))[1].Code);
        Assert.Equal(9, expired.Session["PersonNextCode"]);
    }

    [Fact]
    public void PostWithoutAListStartsOver()
    {
        var controller = Controller();
        // A null model should discard this stale counter of 42 and restore the sample list with
        // the counter at 6.
        controller.Session["PersonNextCode"] = 42;
        Assert.Same(Person.InitialPersons, Shown(controller.Index((PersonViewModel)null)));
        Assert.Equal(6, controller.Session["PersonNextCode"]);
    }

    [Fact]
    public void BinderRebuildsEachKindAndValidatesIt()
    {
        // Binding below goes through ModelBinders.Binders.DefaultBinder, so the package start-up
        // runs first.
        MySuperPackage.PreStart();
        // KindModelBinder resolves ModelType with Assembly.GetType, so full type names are posted.
        var form = new NameValueCollection {
            { "AllPersons[0].ModelType", typeof(Employed).FullName }, { "AllPersons[0].Name", "" }, { "AllPersons[0].SurName", "A" },
            { "AllPersons[1].ModelType", typeof(Customer).FullName }, { "AllPersons[1].Name", "B" }, { "AllPersons[1].SurName", "C" },
            { "AllPersons[1].ContactId", "3" } };
        var context = new ModelBindingContext {
            ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(null, typeof(PersonViewModel)),
            ValueProvider = new NameValueCollectionValueProvider(form, null) };
        var persons = ((PersonViewModel)ModelBinders.Binders.DefaultBinder.BindModel(new ControllerContext(), context)).AllPersons;
        Assert.IsType<Employed>(persons[0]);
        Assert.Equal(3, ((Customer)persons[1]).ContactId);
        // Name is posted empty, so its validation fails.
        Assert.False(context.ModelState.IsValidField("AllPersons[0].Name"));
        // Department is never posted, yet an error is expected, which only happens if Employed's
        // own metadata was used for validation.
        Assert.False(context.ModelState.IsValidField("AllPersons[0].Department"));
        Assert.True(context.ModelState.IsValidField("AllPersons[1].Name"));
    }

    [Fact]
    public void OtherActionsRedirectToTheList()
    {
        // Delete is called without a controller context, so the redirect must not depend on
        // session or request.
        Assert.Equal("Index", ((RedirectToRouteResult)new PersonController().Delete(5, null)).RouteValues["action"]);
    }

    [Fact]
    public void ActionErrorsGoToTheGlobalErrorFilter()
    {
        var filters = new GlobalFilterCollection();
        MvcApplication1.MvcApplication.RegisterGlobalFilters(filters);
        // Single throws unless exactly one global filter was registered.
        Assert.IsType<HandleErrorAttribute>(filters.Single().Instance);
    }

    [Fact]
    public void ExtractEmployedKeepsTheEmployeesInOrder()
    {
        var first = new Employed();
        var second = new Employed();
        // Equal compares sequences element by element, so order matters and the Customer and plain
        // Person must be dropped.
        Assert.Equal(new[] { first, second }, Person.ExtractEmployed(new Person[] { new Customer(), first, new Person(), second }));
    }

    [Fact]
    public void Site2RoutesByControllerActionIdAndIgnoresAxd()
    {
        Action<RouteCollection> register = MVCNestedModels.MvcApplication.RegisterRoutes;
        Assert.Equal("Home", Route(register, "~/").Values["controller"]);
        var route = Route(register, "~/Some/Thing/3");
        Assert.Equal(new object[] { "Some", "Thing", "3" }, new[] { "controller", "action", "id" }.Select(k => route.Values[k]));
        // A path ending in .axd should hit the ignore route, whose handler stops routing.
        Assert.IsType<StopRoutingHandler>(Route(register, "~/x.axd").RouteHandler);
    }
}
