// Stand-in for the platform (identity, Assets, Appliances) and the appliance's vision service: serves all four
// on the address given with --urls, under /identity, /assets, /appliances and /vision.
Platform.PlatformServer.Create(args).Run();
