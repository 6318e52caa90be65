global using Fentevo.FentevoLib.Definitions;
global using PelmeRia.Definitions;
global using PelmeRia.Manager;
