/*
 * Maps each concrete LogicBlock type to a view type and a view-model type, and plugs that mapping
 * into Caliburn.Micro view location. The constructor installs LocateForModel as the global
 * ViewLocator.LocateForModel, so every view lookup in the application passes through this
 * instance. It then scans AssemblySource.Instance for block, view-model and UserControl types and
 * resolves each block type by name along its base-class chain. Views are resolved lazily for block
 * types missing from the cache. View models are created only from the cached map, so
 * CreateViewModelForBlock relies on the scan having seen the block's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using GarviZa.Data.Logic;
using GarviZa.Modules.LogicEditor.Views;
using GarviZa.Modules.LogicEditor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.Logging;
using ELROLIA.Common;

namespace GarviZa.Modules.LogicEditor
{
    public class BlockViewModelFactory : IBlockViewModelFactory
    {
        private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// These three types are the stop point of the base-class walk and the fallbacks used when
        /// no named match is found.
        /// </summary>
        public Type BaseLogicBlockType => typeof(LogicBlock);
        public Type BaseLogicBlockViewModelType => typeof(LogicBlockViewModel);
        public Type BaseLogicBlockViewType => typeof(DefaultLogicBlockView);

        /// <summary>
        /// Both maps are keyed by the block's runtime type and filled together by
        /// LoadViewAndViewModelForType.
        /// </summary>
        private readonly Dictionary<Type, Type> _viewModels = new();
        private readonly Dictionary<Type, Type> _views = new();
        private readonly List<Type> _blockTypes = [];
        private readonly List<Type> _viewModelTypes = [];
        private readonly List<Type> _viewTypes = [];
        
        public IEnumerable<Type> BlockTypes => _blockTypes.AsReadOnly();

        public BlockViewModelFactory()
        {
            ViewLocator.LocateForModel = LocateForModel;
            LoadBlockTypesCache();
        }

        public UIElement LocateForModel(object model, DependencyObject displayLocation, object context)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));

            // A view already attached to the model is reused. A non-window view is always reused;
            // a window only when it is not loaded yet but already has a native handle.
            if (model is IViewAware viewAware)
            {
                var view = viewAware.GetView(context) as UIElement;
                if (view != null)
                {
                    var window = view as Window;
                    if (window == null || (!window.IsLoaded && new System.Windows.Interop.WindowInteropHelper(window).Handle != IntPtr.Zero))
                    {
                        return view;
                    }
                }
            }

            // Block view models are routed by the type of their underlying block, not by their own
            // type. All other models use Caliburn's type-based lookup.
            if (model is LogicBlockViewModel viewModel)
            {
                return LocateViewForLogicBlock(viewModel.UnderlyingLogicBlock) ?? throw new InvalidOperationException();
            }

            return ViewLocator.LocateForModelType(model.GetType(), displayLocation, context) ?? throw new InvalidOperationException();
        }

        public UIElement LocateViewForLogicBlock(LogicBlock block)
        {
            if (block == null) throw new ArgumentNullException(nameof(block));

            Type type = block.GetType();
            
            // A block type not seen by the scan gets its mapping computed here on first use.
            if (!_views.ContainsKey(type))
            {
                LoadViewAndViewModelForType(type);
            }

            return ViewLocator.GetOrCreateViewType(_views[type]) ?? throw new InvalidOperationException();
        }

        public LogicBlockViewModel CreateViewModelForBlock(LogicBlock block)
        {
            if (block == null) throw new ArgumentNullException(nameof(block));

            Type type = block.GetType();

            // The mapped view-model type must have a constructor taking the block as its only
            // argument. A type absent from _viewModels throws KeyNotFoundException, because this
            // path does not load lazily.
            return (LogicBlockViewModel) (Activator.CreateInstance(_viewModels[type], block) ?? throw new Exception("Not expected")) ?? throw new InvalidOperationException();
        }

        public void LoadBlockTypesCache()
        {
            var allEntryAssemblyTypes = AssemblySource.Instance.SelectMany(x => x.ExportedTypes).ToList();

            // Block types must be concrete, while view-model types may be abstract. The Contains
            // checks keep repeated calls from adding duplicates; the maps are then cleared and
            // rebuilt for every known block type.
            _blockTypes.AddRange(allEntryAssemblyTypes.Where(type => type.IsSubclassOf(typeof(LogicBlock)) && !type.IsAbstract && !_blockTypes.Contains(type)));
            _viewModelTypes.AddRange(allEntryAssemblyTypes.Where(type => type.IsSubclassOf(BaseLogicBlockViewModelType) && !_viewModelTypes.Contains(type)));
            _viewTypes.AddRange(allEntryAssemblyTypes.Where(type => type.IsSubclassOf(typeof(UserControl)) && !_viewTypes.Contains(type)));

            _viewModels.Clear();
            _views.Clear();
            foreach (var type in _blockTypes)
            {
                LoadViewAndViewModelForType(type);
            }
        }

        private void LoadViewAndViewModelForType(Type blockType)
        {
            // Walks from the block type toward LogicBlock, so the nearest ancestor with a matching
            // name wins, separately for view and view model. For example, with TimerBlock :
            // DelayBlock : LogicBlock, TimerBlockView and only DelayBlockViewModel give
            // TimerBlockView and DelayBlockViewModel.
            var currentBlockType = blockType;
            Type? viewType = null;
            Type? viewModelType = null;
            do
            {
                var currentBlockTypeName = currentBlockType.Name;
                if (viewType == null)
                {
                    var viewNameShouldBe = currentBlockTypeName + "View";
                    // Matching is by simple name, and the first hit in scan order is taken. A view
                    // also needs a namespace containing "Blocks".
                    var potentialMatch = _viewTypes.FirstOrDefault(t => t.Name == viewNameShouldBe);
                    if (potentialMatch != null && potentialMatch.Namespace != null && potentialMatch.Namespace.Contains("Blocks"))
                    {
                        viewType = potentialMatch;
                    }
                }

                if (viewModelType == null)
                {
                    var viewModelNameShouldBe = currentBlockTypeName + "ViewModel";
                    var potentialMatch = _viewModelTypes.FirstOrDefault(t => t.Name == viewModelNameShouldBe);
                    if (potentialMatch != null)
                    {
                        viewModelType = potentialMatch;
                    }
                }
        
                if (viewType != null && viewModelType != null)
                {
                    break;
                }

                // LogicBlock itself is never name-matched. A type whose chain never reaches it
                // climbs to object, whose null BaseType throws ArgumentNullException.
                currentBlockType = currentBlockType.BaseType ?? throw new ArgumentNullException(nameof(blockType));
            }
            while (currentBlockType != BaseLogicBlockType);
            
    
            viewType ??= BaseLogicBlockViewType;
            viewModelType ??= BaseLogicBlockViewModelType;
            
            _views[blockType] = viewType;
            _viewModels[blockType] = viewModelType;
        }

        private static string GetViewAssemblyName(Type blockType)
        {
            // Builds "<assembly>.Views.<rest of full name>". For example, assembly Foo and type
            // Foo.Blocks.AndBlock give Foo.Views.Blocks.AndBlock. The full name must start with
            // the assembly name plus a dot, or Substring throws.
            var assemblyName = Caliburn.Micro.ExtensionMethods.GetAssemblyName(blockType.Assembly);
            var target = $"{assemblyName}.Views";
            var type = blockType.FullName ?? throw new Exception("Not expected");
            var lengthOfParentNamespace = assemblyName.Length + 1;
            var relativeTypeName = type.Substring(lengthOfParentNamespace, type.Length - lengthOfParentNamespace);
            return $"{target}.{relativeTypeName}";
        }
    }
}
