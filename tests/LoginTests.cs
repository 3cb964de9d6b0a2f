using System.Linq;
using RenvoRia.Helper.Base;
using RenvoRia.Service;
using RenvoRia.Views;
using Xunit;

public class LoginTests : AppHost
{
    [Fact]
    public void GoodLoginOpensHomeWithStoreAndPatternsStored()
    {
        Assert.IsType<LoginPage>(Top);
        Login();
        Assert.Equal("S001", Settings.StoreId);
        Assert.Equal("Sydney CBD", Settings.StoreName);
        Assert.Equal(1, Settings.UserId);
        Assert.Equal(new[] { "93", "94" }, Settings.PrefixGTINList.Select(p => p.Name));
        Assert.True(Settings.UserLoggedIn);
    }

    [Fact]
    public void RefusedLoginShowsTheServersErrorAndStays()
    {
        Do("type Username alice", "type Password wrong", "tap Login");
        UntilLogged("ALERT RenvoRia: Invalid user name or password");
        Assert.IsType<LoginPage>(Top);
        Assert.False(Settings.UserLoggedIn);
    }

    [Fact]
    public void EmptyFieldAlertsWithoutCallingTheServer()
    {
        // Nothing listens on port 1. The first tap, made without a password, must alert before any
        // request is sent; the second, with both fields filled, must fail as unreachable.
        ServiceConfiguration.URL = "http://127.0.0.1:1/";
        Do("type Username alice", "tap Login");
        UntilLogged("ALERT RenvoRia: Please enter the user name and password");
        Do("type Password alice123", "tap Login");
        UntilLogged("ALERT RenvoRia: Unable to reach the server");
        Assert.IsType<LoginPage>(Top);
    }
}
