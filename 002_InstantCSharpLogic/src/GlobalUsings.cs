global using Converter;
