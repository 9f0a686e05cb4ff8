using Caliburn.Micro;
using Gemini.Framework.Commands;
using GarviZa.Modules.Tests;
using System;
using System.Threading.Tasks;

namespace GarviZa.Modules.Debugging.Commands
{
	/// <summary>
	/// Запускает тесты на работоспособность приложения.
	/// </summary>
	public class RunAppTestsCommand : CommandDefinition
	{
		/// <inheritdoc/>
		public override string Name => "Run app tests";

		/// <summary>
		/// Обрабатывает запуск известных тестов рабочего окружения.
		/// </summary>
		public class Handler : GlobalCommandHandler<RunAppTestsCommand>
		{
			/// <summary>
			/// Конструктор по умолчанию.
			/// </summary>
			public Handler()
			{
			}

			/// <inheritdoc/>
			public override async Task Run(Command command)
			{
				// Rejects a null command before doing any work.
				if (command == null)
				{
					throw new ArgumentNullException(nameof(command));
				}

				// Yields briefly before the tests start.
				await Task.Delay(10);

				// The tester is resolved from the IoC container on each run; the result is not
				// shown or used.
				var testsResult = await IoC.Get<IAppTester>().Run();
			}
		}
	}
}
