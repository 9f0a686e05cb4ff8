/*
 * Exposes one list of failed IAppTest instances, created once and returned by reference through
 * FailedTests.
 */
using System;
using System.Collections.Generic;


namespace GarviZa.Modules.Tests
{
  public class AppTestingResult
  {
    private readonly List<IAppTest> _failedTests = new List<IAppTest>();

    public List<IAppTest> FailedTests
    {
      get => _failedTests ?? throw new InvalidOperationException();
    }
  }
}
