namespace FunctionSets
{
    /// <summary>
    /// The game rules, one shared instance of each. Each is made on first use and then kept, so the
    /// state they hold (the hire selection, the step choices) is the same for every screen.
    /// </summary>
    public class FunctionSet
    {
        private static FunctionSet _instance;

        public static FunctionSet Instance
        {
            get { return _instance ?? (_instance = new FunctionSet()); }
        }

        private EmployFunction _employ;
        private EquipFunction _equip;
        private DivisionFunction _division;
        private DomesticFunction _domestic;
        private GameLoopEvents _gameloop;
        private MapVoiceplayFunction _mapvoice;
        private RecoveryFunction _recovery;

        public EmployFunction employ
        {
            get { return _employ ?? (_employ = new EmployFunction()); }
        }

        public EquipFunction equip
        {
            get { return _equip ?? (_equip = new EquipFunction()); }
        }

        public DivisionFunction division
        {
            get { return _division ?? (_division = new DivisionFunction()); }
        }

        public DomesticFunction domestic
        {
            get { return _domestic ?? (_domestic = new DomesticFunction()); }
        }

        public GameLoopEvents gameloop
        {
            get { return _gameloop ?? (_gameloop = new GameLoopEvents()); }
        }

        public MapVoiceplayFunction mapvoice
        {
            get { return _mapvoice ?? (_mapvoice = new MapVoiceplayFunction()); }
        }

        public RecoveryFunction recovery
        {
            get { return _recovery ?? (_recovery = new RecoveryFunction()); }
        }
    }
}
