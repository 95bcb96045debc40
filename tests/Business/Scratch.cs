using System;
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Xunit;
using Xunit.Abstractions;
namespace Tests.Business
{
    public class Scratch
    {
        private readonly ITestOutputHelper o; public Scratch(ITestOutputHelper o){this.o=o;}
        [Fact]
        public void Try()
        {
            try {
              var t = Type.GetType("Selretec.ColorProxy.ServiceLocator, Selretec.ColorProxy", true);
              var svc = t.GetMethod("GetInstance").Invoke(null, new object[]{ typeof(Selretec.IColorService.ICalculateColorService)});
              o.WriteLine(svc.GetType().FullName);
            } catch (Exception e) { o.WriteLine(e.ToString()); }
        }
    }
}
